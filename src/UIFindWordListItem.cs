/*
 * Shows one row of words in this list item's text slots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFindWordListItem : Custom_Scrollrect_Item {
    public Text[] m_arrayTextWord;    

    public void SetWord( List< string > listWord ) {

        for( int i = 0, max = m_arrayTextWord.Length ; i < max ; ++i ) {
            // Blanking every slot first clears words left over from a longer row shown earlier; a
            // row must not hold more words than there are slots.
            m_arrayTextWord[ i ].text = string.Empty;
        }

        for( int i = 0, max = listWord.Count ; i < max ; ++i ) {
            m_arrayTextWord[ i ].text = listWord[ i ];
        }
    }
}
