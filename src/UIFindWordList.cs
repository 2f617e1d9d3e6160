/*
 * Word list page that acts as the data source for a Custom_Scrollrect. It reports one fixed-size
 * item per row of up to three words and fills each item from its row. It also shows a title for
 * the word type and the total number of words found.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFindWordList : MonoBehaviour, ICustom_Scrollrect {
    public UIFindWordListItem m_item;

    public Custom_Scrollrect m_scrollRect;

    public Text m_textTitle;
    public Text m_textFindCount;

    List< List< string > > m_listWord;

    private void Start() {
        // Registers this object as the scroll view's source of item counts, sizes and items.
        m_scrollRect.Set_Controller( this, true );
    }

    public void SetData( GameCollectData collectData, List< List< string > > listWord ) {
        // The rows are stored before ReloadData, so any count or item requests it makes read the
        // new rows.
        m_listWord = listWord;
        m_scrollRect.ReloadData();
        m_textTitle.text = GetTitleWord( collectData.type );
        // The number inserted into the text is the count of words, not of rows.
        m_textFindCount.text =  string.Format( TranslateManager.Instance.GetTranslateText( "(6)UI(Word Collect)_Extra3" ), collectData.listWord.Count );
    }

    public int Custom_Scrollrect_GetItemCount( Custom_Scrollrect scroller ) {
        return m_listWord.Count;
    }

    public float Custom_Scrollrect_GetItemSize( Custom_Scrollrect scroller, int dataIndex ) {
        return 30;
    }

    public Custom_Scrollrect_Item GetItem( Custom_Scrollrect scroller, int dataIndex, int cellIndex ) {
        // The added item must be a UIFindWordListItem; otherwise the as cast yields null.
        UIFindWordListItem item = scroller.Add_Item( m_item ) as UIFindWordListItem;
        item.SetWord( m_listWord[ dataIndex ] );
        return item;
    }

    private string GetTitleWord( WORD_TYPE type ) {
        switch( type ) {
            case WORD_TYPE.ANSWER:
                return TranslateManager.Instance.GetTranslateText( "(6)UI(Word Collect)_Words2" );
            case WORD_TYPE.EXTRA:
                return TranslateManager.Instance.GetTranslateText("(6)UI(Word Collect)_Extra2" );
            case WORD_TYPE.EVENT:
                return TranslateManager.Instance.GetTranslateText( "(6)UI(Word Collect)_Event2" );
        }

        return string.Empty;
    }
}
