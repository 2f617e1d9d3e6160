/*
 * Word-type card on the collection overview. It shows progress toward the next reward and whether
 * a reward is ready. Info and reward clicks are forwarded, tagged with the inspector-set type, to
 * the callbacks from SetAction.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIWordCollectionItem : MonoBehaviour {
    public Button m_btnInfo;
    public Button m_btnGetCoin;

    public WORD_TYPE type;
    public Text m_textProgress;
    public Slider m_slierProgress;
    public GameObject m_objReward;
    public GameObject m_objNotReward;

    UnityAction< WORD_TYPE > m_actionInfo;
    UnityAction< WORD_TYPE > m_actionReward;

    private void OnEnable() {
        // Listeners are added on enable and removed on disable, so enabling the card again does
        // not attach a second copy.
        AddButtonEvent();
    }

    private void OnDisable() {
        RemoveButtonEvent();
    }

    private void AddButtonEvent() {
        m_btnInfo.onClick.AddListener( OnClickInfo );
        m_btnGetCoin.onClick.AddListener( OnClickReward );
    }

    private void RemoveButtonEvent() {
        m_btnInfo.onClick.RemoveListener( OnClickInfo );
        m_btnGetCoin.onClick.RemoveListener( OnClickReward );
    }

    private void OnClickInfo() {
        SoundManager.Instance.PlayUISound( SoundManager.SOUND_UI_TYPE.OK );
        // Without SetAction, a click only plays the sound.
        if( m_actionInfo != null ) {
            m_actionInfo.Invoke( type );
        }
    }

    private void OnClickReward() {
        SoundManager.Instance.PlayUISound( SoundManager.SOUND_UI_TYPE.OK );

        if( m_actionReward != null ) {
            m_actionReward.Invoke( type );
        }
    }

    public void SetAction( UnityAction< WORD_TYPE > actionInfo, UnityAction< WORD_TYPE > actionReward ) {
        m_actionInfo = actionInfo;
        m_actionReward = actionReward;
    }

    public void SetData( GameCollectData collectData ) {
        // The reward marker shows once collectCount reaches rewardCount, and exactly one of the
        // two markers is active.
        m_objReward.SetActive( collectData.saveData.collectCount >= collectData.saveData.rewardCount );
        m_objNotReward.SetActive( collectData.saveData.collectCount < collectData.saveData.rewardCount );

        // Progress restarts every repeat collections, and repeat must be non-zero. For example, 23
        // collected with repeat 10 shows 3/10 and a slider value of 0.3; the float cast keeps the
        // fraction.
        int progressCount = collectData.saveData.collectCount % collectData.repeat;
        m_slierProgress.value = ( float )progressCount / collectData.repeat;
        m_textProgress.text = string.Format( "{0}/{1}", progressCount, collectData.repeat );
    }
}
