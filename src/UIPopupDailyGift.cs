/*
 * Shows the daily gift reward: each time it is enabled it resets the OK button and coin image and
 * fills the reward and explanation texts from the translation table. The OK listener is attached
 * only after the open animation ends. Pressing OK starts the coin flight with one coin per reward
 * unit and closes the popup when the flight's completion callback runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIPopupDailyGift : PopupBaseAnimation {

    public Image m_imgCoin;
    public Button m_btnOK;
    public Text m_textReward;
    public Text m_textExplain;


    public UIDailyGiftCoinEffect m_coinEffect;

    protected override void OnEnable()
    {
        m_btnOK.gameObject.SetActive(true);
        m_imgCoin.color = Color.white;
        SetReward();
        SetTranslateText();
        base.OnEnable();
    }

    protected override void OnCompleteOpenAniamtion()
    {
        SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.DAILY_GIFT);
        AddButtonEvent();
        base.OnCompleteOpenAniamtion();
    }

    public override void Close()
    {
        base.Close();
    }

    void AddButtonEvent()
    {
        m_btnOK.onClick.AddListener(OnClickOK);
    }

    void RemoveButtonEvent()
    {
        m_btnOK.onClick.RemoveListener(OnClickOK);
    }

    void OnClickOK()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        // Detached at once so a second tap cannot start another flight.
        RemoveButtonEvent();
        m_btnOK.gameObject.SetActive(false);
        m_coinEffect.gameObject.SetActive(true);
        m_coinEffect.MoveCoin(Singleton<GameDataManager>.Instance.dailyGift.m_dailyGiftData.saveData.reward, delegate
        {
            Close();
        });
    }

    void SetReward()
    {
        m_coinEffect.gameObject.SetActive(false);
        m_textReward.text = string.Format(Singleton<TranslateManager>.Instance.GetTranslateText("(1)Daily Gift1"), Singleton<GameDataManager>.Instance.dailyGift.m_dailyGiftData.saveData.reward);
    }

    void SetTranslateText()
    {
        m_textExplain.text = Singleton<TranslateManager>.Instance.GetTranslateText("(1)Daily Gift2");
    }
}
