/*
 * Two-page information panel for one word type, switched by prev and next buttons between an
 * explanation page and a scrolling word list. SetData sets the title sprite, splits the type's
 * words into rows of three and opens the explanation page. ChangeState shows the active page, its
 * page mark and the button leading to the other page, then hands that page its data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIFindWordInfomation : MonoBehaviour {
    public enum INFO_STATE {
        NONE,
        EXPLAIN,
        WORD_LIST,
    }

    public Image m_imgTitle;
    public Button m_btnPrev;
    public Button m_btnNext;
    public UIFindWordExplain m_wordExplain;
    public UIFindWordList m_wordList;
    public UIPageMark[] m_arrayPageMark;

    INFO_STATE m_state;

    private GameCollectData m_collectData;

    private List< List< string > > m_listWord = new List< List< string > >();

    private void OnEnable() {
        AddButtonEvent();
    }

    private void OnDisable() {
        // The state is reset so that the first SetData after re-enabling is not skipped by the
        // same-state check in ChangeState.
        m_state = INFO_STATE.NONE;
        RemoveButtonEvent();
    }

    private void AddButtonEvent() {
        m_btnPrev.onClick.AddListener( OnClickPrev );
        m_btnNext.onClick.AddListener( OnClickNext );
    }

    private void RemoveButtonEvent() {
        m_btnPrev.onClick.RemoveListener( OnClickPrev );
        m_btnNext.onClick.RemoveListener( OnClickNext );
    }

    private void OnClickPrev() {
        SoundManager.Instance.PlayUISound( SoundManager.SOUND_UI_TYPE.OK );
        ChangeState( INFO_STATE.EXPLAIN );
    }
    private void OnClickNext() {
        SoundManager.Instance.PlayUISound( SoundManager.SOUND_UI_TYPE.OK );
        ChangeState( INFO_STATE.WORD_LIST );
    }

    public void SetData( GameCollectData collectData ) {
        m_collectData = collectData;

        SetTitle();
        SetWordList();
        ChangeState( INFO_STATE.EXPLAIN );
    }

    private void ChangeState( INFO_STATE state ) {
        // Asking for the page already shown does nothing, including not reloading that page's
        // data.
        if( m_state == state ) {
            return;
        }

        m_state = state;

        m_wordExplain.gameObject.SetActive( m_state == INFO_STATE.EXPLAIN );
        m_wordList.gameObject.SetActive( m_state == INFO_STATE.WORD_LIST );
        // m_arrayPageMark needs at least two entries: index 0 marks the explanation page and index
        // 1 marks the word list.
        m_arrayPageMark[ 0 ].SetSelect( m_state == INFO_STATE.EXPLAIN );
        m_arrayPageMark[ 1 ].SetSelect( m_state == INFO_STATE.WORD_LIST );
        m_btnPrev.gameObject.SetActive( m_state == INFO_STATE.WORD_LIST );
        m_btnNext.gameObject.SetActive( m_state == INFO_STATE.EXPLAIN );

        switch( m_state ) {
            case INFO_STATE.EXPLAIN: {
                m_wordExplain.SetData( m_collectData );
            }break;
            case INFO_STATE.WORD_LIST: {
                m_wordList.SetData( m_collectData, m_listWord );
            }break;
            default: {
            }break;
        }
    }

    private void SetTitle() {
        m_imgTitle.sprite = MonoSingleTon< SpriteManager >.Instance.GetWordTypeNameByType( m_collectData.type );
        m_imgTitle.SetNativeSize();
    }

    private void SetWordList() {
        // The list is cleared in place rather than replaced, so rows land in the same list
        // instance that is later handed to the word list page.
        m_listWord.Clear();

        List< string > listWord = new List< string >();

        for( int i = 0, max = m_collectData.listWord.Count ; i < max ; ++i ) {

            if( i % 3 == 0 ) {
                listWord = new List< string >();
            }

            listWord.Add( m_collectData.listWord[ i ] );
            // A row closes at every third word or at the last word. For example, seven words give
            // rows of 3, 3 and 1, and no words give no rows.
            if( i % 3 == 2
                || i == max - 1 ) {
                m_listWord.Add( listWord );
            }

        }
    }
}
