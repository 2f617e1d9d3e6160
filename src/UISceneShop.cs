/*
 * A shop screen that builds a vertical list of shop items from game data, sends purchases to the
 * in-app manager, and grants coins for watching a rewarded ad. OnEnable subscribes SetData to the
 * remove-ad event, sets up the top panel and buttons, and fills the list. OnDisable removes the
 * subscription and the button listeners. Closing reopens the previous scene and resumes the game
 * when that scene is the in-game one.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;

using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.Events;

public class UISceneShop : SceneBase
{
    /// <summary>
    /// Coins granted after a rewarded ad reports success.
    /// </summary>
    const int AD_REWARD = 20;

    #region 보유 컴포넌트
    // Back 버튼
    public Button  m_btnBack2;
    // Exit 버튼
    public Button  m_btnExit;
    //광고 보기 버튼
    public Button m_btnAD;

    public Transform  m_transRootItem;
    public UIShopItem m_shopItem;

    /// <summary>
    /// Item views kept between SetData calls, so a rebuild only creates or destroys the difference
    /// in count.
    /// </summary>
    List<UIShopItem> m_listShopItem = new List<UIShopItem>();
    #endregion

    #region Escape
    /// <summary>
    /// Android Back 키 입력
    /// </summary> 
    public override void AndroidBackKey()
    {
        Close();

        base.AndroidBackKey();
    }
    #endregion

    #region Open/Close 처리
    void OnEnable()
    {
        // Rebuilds the list when ads are removed while the shop is open, so the remove-ads offer
        // drops out.
        Singleton<GameDataManager>.Instance.common.m_eventRemoveAD.AddListener(SetData);
        // BGM : out game BGM
        SoundManager.Instance.PlayBGM(SoundManager.SOUND_BGM_TYPE.OUT_GAME);

        SetTopPanel();
        AddButtonEvent();

        SetData();
    }

    void OnDisable()
    {
        Singleton<GameDataManager>.Instance.common.m_eventRemoveAD.RemoveListener(SetData);
        RemoveButtonEvent();
    }

    /// <summary>
    /// Top
    /// </summary>
    void SetTopPanel()
    {
        // Back Button
        MonoSingleTon<UITopPanel>.Instance.SetActiveButton( UITopPanel.TOP_PANEL_BUTTON_TYPE.BACK );
        MonoSingleTon<UITopPanel>.Instance.SetEnableButton( UITopPanel.TOP_PANEL_BUTTON_TYPE.BACK );
        MonoSingleTon<UITopPanel>.Instance.SetBackEvent(OnClickBack);
    }

    /// <summary>
    /// 화면을 Close 한다.
    /// </summary>
    void Close()
    {
        // Reads the previous scene's type before the scene switch, so the resume decision is based
        // on the scene the shop was opened from.
        bool isInGame = (MonoSingleTon<UIManager>.Instance.GetPreviousScene.GetType().Equals(typeof(UISceneInGame)));

        MonoSingleTon<UIManager>.Instance.CloseScene(this);
        MonoSingleTon<UIManager>.Instance.OpenScene(MonoSingleTon<UIManager>.Instance.GetPreviousScene);

        if (isInGame)
        {
            // GameManager : Game Relay
            MonoSingleTon<GameManager>.Instance.RelayGame();
        }

    }
    #endregion

    #region 버튼 처리 및 이벤트
    void AddButtonEvent()
    {
        m_btnExit.onClick.AddListener(OnClickBack);
        m_btnBack2.onClick.AddListener(OnClickBack);
        m_btnAD.onClick.AddListener(OnClickAD);
    }

    void RemoveButtonEvent()
    {
        m_btnExit.onClick.RemoveListener(OnClickBack);
        m_btnBack2.onClick.RemoveListener(OnClickBack);
        m_btnAD.onClick.RemoveListener(OnClickAD);
    }

    void OnClickBack()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.CANCEL);
        Close();
    }
    void OnClickAD()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        if (AdManager.Instance.IsShowRewarded())
        {
            AdManager.Instance.ShowRewarded();
            // The result action is registered after ShowRewarded is called. Coins go both to the
            // stored total and to the displayed counter, and only on success.
            AdManager.Instance.SetShowResultAction((isSuccess) =>
            {
                if (isSuccess)
                {
                    Singleton<GameDataManager>.Instance.common.AddCoin(AD_REWARD);
                    Singleton<GameDataManager>.Instance.common.AddUICoin(AD_REWARD);
                }
            });
        }
    }
    void CallBackSelectItem(GameShopData shopData)
    {
        // Coin packs and remove-ads follow the same path: the purchase is recorded in shop data,
        // then the store purchase starts by product id. Any other type does nothing.
        if (shopData.type == SHOP_TYPE.COINGET)
        {
            Singleton<GameDataManager>.Instance.shop.BuyShopItem(shopData);
            InAppManager.Instance.Puchase(shopData.id);
        }
        else if (shopData.type == SHOP_TYPE.REMOVEADS)
        {
            Singleton<GameDataManager>.Instance.shop.BuyShopItem(shopData);
            InAppManager.Instance.Puchase(shopData.id);
        }
    }

    #endregion

    #region 데이터 설정

    /// <summary>
    /// 데이터 설정
    /// </summary>
    void SetData()
    {
        List<GameShopData> listShopData = null;

        // Shop Item 설정
        if(Singleton<GameDataManager>.Instance.common.m_isRemoveAD)
        {
            listShopData = Singleton<GameDataManager>.Instance.shop.GetShopDataByType(SHOP_TYPE.COINGET);
        }
        else
        {
            listShopData = Singleton<GameDataManager>.Instance.shop.GetShopDataByType(SHOP_TYPE.ALL);
        }

        SetShopItem(listShopData);

        // Shop Item Data
        SetShopData(listShopData);
    }

    /// <summary>
    /// 전체 Item 설정
    /// </summary>
    void SetShopItem(List<GameShopData> listShopData)
    {
        // Grows the pool by loading and instantiating the item prefab until the view count equals
        // the data count.
        while (listShopData.Count > m_listShopItem.Count)
        {
            GameObject prefabUIShopItem = Resources.Load<GameObject>("Prefab/UIShopItem");

            UIShopItem uiItem = Instantiate(prefabUIShopItem).GetComponent<UIShopItem>();

            uiItem.transform.SetParent(m_transRootItem);
            uiItem.transform.localEulerAngles = Vector3.zero;
            uiItem.transform.localScale       = Vector3.one;

            m_listShopItem.Add(uiItem);
        }

        // Shrinks from the front of the pool; the views that remain are repositioned below, so
        // which ones are kept does not matter.
        while (listShopData.Count < m_listShopItem.Count)
        {
            UIShopItem itemRemove = m_listShopItem[0];
            m_listShopItem.RemoveAt(0);
            Destroy(itemRemove.gameObject);
        }

        for (int j = 0, maxCount = m_listShopItem.Count; j < maxCount; j++)
        {
            // Stacks items 85 units apart going down from the root: index 0 at y 0, index 2 at y
            // -170.
            m_listShopItem[j].transform.localPosition = new Vector3(0f, -(85f * (j)), 0f);
        }
    }

    /// <summary>
    /// Shop Item 별로 데이터를 설정한다.
    /// </summary>
    void SetShopData(List<GameShopData> listShopData)
    {
        // Shop Item Data 설정
        for (int i = 0, count = listShopData.Count; i < count; i++)
        {
            // Relies on SetShopItem having made the pool exactly as long as this list.
            m_listShopItem[i].SetData(listShopData[i], CallBackSelectItem);
        }
    }
    #endregion
}
