/*
 * Briefly confirms a shop action and closes itself one second after each enable, with the text
 * chosen from the current shop data's type.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPopupShopResult : PopupBase
{
    #region LCS
    public RectTransform m_rectBack;

    public Text m_textExplain;
    #endregion

    #region MSGPCS
    void OnEnable()
    {
        // 팝업 나타나고 1초 뒤에 닫음
        Invoke("RemovePopup", 1.0f);

        SetData();
    }

    void OnDisable()
    {

    }
    #endregion

    #region MSGCS
    void SetData()
    {
        // Types other than COINGET and SHOW_AD leave the text and size unchanged.
        if (Singleton<GameDataManager>.Instance.shop.m_currentShopData.type == SHOP_TYPE.COINGET)
        {
            m_textExplain.text = Singleton<TranslateManager>.Instance.GetTranslateText("(6)UI(Shop_coin)");
            // Width is fixed at 630. Height is the text's preferred height plus 30, e.g. 90 gives
            // 120.
            m_rectBack.sizeDelta = new Vector2(630, m_textExplain.preferredHeight + 30);
        }
        else if (Singleton<GameDataManager>.Instance.shop.m_currentShopData.type == SHOP_TYPE.SHOW_AD)
        {
            m_textExplain.text = Singleton<TranslateManager>.Instance.GetTranslateText("(6)UI(Shop_Free)");
            m_rectBack.sizeDelta = new Vector2(630, m_textExplain.preferredHeight + 30);
        }
    }

    void RemovePopup()
    {
        MonoSingleTon<UIManager>.Instance.ClosePopup(this);
    }
    #endregion
}
