/*
 * Fills the explanation page for one word type. SetData stores the collect data, picks and sizes
 * the type's icon, and sets a type-specific text plus a second text that is the same for every
 * type.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFindWordExplain : MonoBehaviour {
    public Image m_imgIcon;
    public RectTransform m_rectIcon;
    public Text m_textExplain;
    public Text m_textExplain2;

    private GameCollectData m_collectData;

    private float position;

	public void SetData( GameCollectData collectData ) {
        m_collectData = collectData;

        SetIcon();
        SetText();
	}

    private void SetIcon() {
        Sprite imgIcon = MonoSingleTon< SpriteManager >.Instance.GetWordTypeIconByType( m_collectData.type );
        m_imgIcon.sprite = imgIcon;
        // The icon is drawn at four thirds of its sprite's texture size; for example, a 90 by 60
        // rect gives 120 by 80.
        m_rectIcon.sizeDelta = new Vector2( ( imgIcon.textureRect.width / 3 ) * 4, ( imgIcon.textureRect.height / 3 ) * 4 );
    } 

    private void SetText() {
        m_textExplain.text = GetExplainText( m_collectData.type );
        m_textExplain2.text = GetExplainText2();
    }

    private string GetExplainText( WORD_TYPE type ) {
        switch( type ) {
            case WORD_TYPE.ANSWER:
                return TranslateManager.Instance.GetTranslateText( "(6)UI(Word Collect)_Words1" );
            case WORD_TYPE.EXTRA:
                return TranslateManager.Instance.GetTranslateText( "(6)UI(Word Collect)_Extra1" );
            case WORD_TYPE.EVENT:
                return TranslateManager.Instance.GetTranslateText( "(6)UI(Word Collect)_Event1" );
        }

        // Word types other than the three listed get an empty text.
        return string.Empty;
    }

    private string GetExplainText2() {
        return TranslateManager.Instance.GetTranslateText( "(6)UI(Word Collect)_Extra3" );
    }
}
