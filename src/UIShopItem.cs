/*
 * One shop entry that shows either a coin pack or a remove-ads offer and reports clicks to the
 * callback passed to SetData. For coin packs, the icon, count and bonus sprites are picked by the
 * item's index, which is 1-based, so the sprite arrays must cover it. The button listener is added
 * on enable and removed on disable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
/// <summary>
/// UI Shop Item
/// </summary>
public class UIShopItem : MonoBehaviour 
{
    #region 보유 컴포넌트
    public Button  m_btnItem;

    public GameObject  m_objGetCoing;
    public GameObject  m_objRemoveAD;

    public Image  m_imgCoinIcon;
    public Image  m_imgCoinCount;
    public Image  m_imgBonus;

    public RectTransform  m_rectCoinIcon;

    public GameObject     m_objLight;
    public Text           m_textPrice;
    public GameObject     m_objBest;
    public GameObject     m_objHot;

    public Sprite[]  m_arrayspriteCoinIcon;
    public Sprite[]  m_arrayspriteCoinCoun;
    public Sprite[] m_arraySpriteBonus;
    public Text           m_textRemovePrice;

    GameShopData     m_shopData;
    UnityAction<GameShopData>  m_actionSelectItem;
    #endregion

    #region Open/Close 처리
    void OnEnable()
    {
        AddButtonEvent();
    }

    void OnDisable()
    {
        RemoveButtonEvent();
    }
    #endregion

    #region 버튼 처리 및 이벤트

    void AddButtonEvent()
    {
        m_btnItem.onClick.AddListener(OnClickShopItem);
    }

    void RemoveButtonEvent()
    {
        m_btnItem.onClick.RemoveListener(OnClickShopItem);
    }

    void OnClickShopItem()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        if (m_actionSelectItem != null)
        {
            m_actionSelectItem(m_shopData);
        }
    }
    #endregion

    #region 데이터 설정

    /// <summary>
    /// 데이터 설정
    /// </summary>
    public void SetData(GameShopData  shopData, UnityAction<GameShopData>  actionSelectItem)
    {
        m_shopData         = shopData;
        m_actionSelectItem = actionSelectItem;

        // One panel is shown for each of the two known types; any other type hides both and sets
        // no content.
        m_objGetCoing.SetActive((m_shopData.type == SHOP_TYPE.COINGET));
        m_objRemoveAD.SetActive((m_shopData.type == SHOP_TYPE.REMOVEADS));

        if (m_shopData.type == SHOP_TYPE.COINGET)
        {
            SetGetCoin();
        }
        else if (m_shopData.type == SHOP_TYPE.REMOVEADS)
        {
            SetRemoveAD();
        }
    }

    /// <summary>
    /// 코인 획득 셋팅
    /// </summary>
    void SetGetCoin()
    {

        // Index 1 maps to the first icon and count sprite; an index of 0, or one beyond the array
        // length, would fall outside the array.
        Sprite spriteIconCoin = m_arrayspriteCoinIcon[m_shopData.index - 1];
        m_imgCoinIcon.sprite   = spriteIconCoin;
        // Fixes the width at 80 and scales the height by the sprite's aspect ratio, so a 100x50
        // sprite becomes 80x40.
        m_rectCoinIcon.sizeDelta = new Vector2(80f, spriteIconCoin.textureRect.height * (80f / spriteIconCoin.textureRect.width));
        m_imgCoinCount.sprite      = m_arrayspriteCoinCoun[m_shopData.index - 1];
        m_imgCoinCount.SetNativeSize();

        // Bonus sprites start at index 2, so m_arraySpriteBonus[0] belongs to index 2, and index 1
        // shows no bonus.
        m_imgBonus.gameObject.SetActive((m_shopData.index > 1));
        if (m_shopData.index > 1)
        {
            m_imgBonus.sprite = m_arraySpriteBonus[m_shopData.index - 2];
        }
        m_imgBonus.SetNativeSize();


        // Uses a translated buy label when no price string is set.
        m_textPrice.text = string.IsNullOrEmpty(m_shopData.strPrice) ? Singleton<TranslateManager>.Instance.GetTranslateText("(6)UI(Shop_Buy)") : m_shopData.strPrice;

        // The highlight shows for index 3 and above, the Hot tag only for index 3, and the Best
        // tag only for index 5.
        m_objLight.SetActive((m_shopData.index >= 3));
        m_objHot.SetActive((m_shopData.index == 3));
        m_objBest.SetActive((m_shopData.index == 5));
    }

    /// <summary>
    /// 광고 제거 셋팅
    /// </summary>
    void SetRemoveAD()
    {
        m_textRemovePrice.text = string.IsNullOrEmpty(m_shopData.strPrice) ? Singleton<TranslateManager>.Instance.GetTranslateText("(6)UI(Shop_Buy)") : m_shopData.strPrice;
    }
    #endregion
}
