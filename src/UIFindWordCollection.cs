/*
 * Shows the collection card for each of the extra, event and answer word types. The cards are
 * refreshed from the collect data whenever the panel is enabled, and the same info and reward
 * callbacks are wired into all three.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIFindWordCollection : MonoBehaviour {
    public UIWordCollectionItem m_wordExtra;
    public UIWordCollectionItem m_wordEvent;
    public UIWordCollectionItem m_wordAnswer;

    private void OnEnable() {
        SetData();
    }

    private void OnDisable() {
    }

    public void SetData() {
        m_wordExtra.SetData( Singleton<GameDataManager>.Instance.collect.GetCollectDataByType( WORD_TYPE.EXTRA ) );
        m_wordEvent.SetData( Singleton<GameDataManager>.Instance.collect.GetCollectDataByType( WORD_TYPE.EVENT ) );
        m_wordAnswer.SetData( Singleton<GameDataManager>.Instance.collect.GetCollectDataByType( WORD_TYPE.ANSWER ) );
    }

    /// <summary>
    /// Each card invokes these callbacks with its own word type, so one pair of handlers serves all
    /// three cards.
    /// </summary>
    public void SetAction( UnityAction< WORD_TYPE > actionInfo, UnityAction< WORD_TYPE > actionReward ) {
        m_wordExtra.SetAction( actionInfo, actionReward );
        m_wordEvent.SetAction( actionInfo, actionReward );
        m_wordAnswer.SetAction( actionInfo, actionReward );
    }
}
