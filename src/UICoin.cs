/*
 * Shows the coin count and plays coin feedback, driven by events on the shared common game data.
 * While enabled it listens to three events. The change event re-reads m_uicoin into the text, the
 * scale event turns the animator on, and the particle event restarts the particle object.
 * Listeners are added in OnEnable and removed in OnDisable as a matching pair.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICoin : MonoBehaviour
{
    public Text m_textCoin;
    public Animator m_anim;
    public GameObject m_objCoin;
    public GameObject m_objParicle;

    void OnEnable()
    {
        this.m_objParicle.SetActive(false);
        Singleton<GameDataManager>.Instance.common.m_eventCoinParticle.AddListener(this.ShowCoinParticle);
        Singleton<GameDataManager>.Instance.common.m_eventCoinScaleAnimation.AddListener(this.ShowCoinAnimation);
        Singleton<GameDataManager>.Instance.common.m_eventChangeUICoin.AddListener(this.SetCoin);
        this.m_anim.enabled = false;

        // Refresh right away, since the count may have changed while this was disabled and heard
        // no event.
        this.SetCoin();
    }

    void OnDisable()
    {
        Singleton<GameDataManager>.Instance.common.m_eventCoinParticle.RemoveListener(this.ShowCoinParticle);
        Singleton<GameDataManager>.Instance.common.m_eventCoinScaleAnimation.RemoveListener(this.ShowCoinAnimation);
        Singleton<GameDataManager>.Instance.common.m_eventChangeUICoin.RemoveListener(this.SetCoin);
        this.m_anim.enabled = false;
    }

    void SetCoin()
    {
        this.m_textCoin.text = Singleton<GameDataManager>.Instance.common.m_uicoin.ToString();
    }

    void ShowCoinAnimation()
    {
        this.m_anim.enabled = true;

        // Deactivating and then reactivating in one call re-runs the object's enable, so the
        // effect restarts even if it was already showing.
        this.m_objCoin.SetActive(false);
        this.m_objCoin.SetActive(true);
    }

    void ShowCoinParticle()
    {
        this.m_objParicle.SetActive(false);
        this.m_objParicle.SetActive(true);
    }
}
