using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// 인앱 결제 관리.
/// </summary>
public class InAppManager : IStoreListener
{
    // singleton
    static InAppManager instance;

    /// <summary>
    /// 스토어 컨트롤러 (초기화 완료 후 설정).
    /// </summary>
    private IStoreController m_storeController;

    // singleton
    public static InAppManager Instance
    {
        get
        {
            if (instance == null)
                instance = new InAppManager();
            return instance;
        }
    }

    /// <summary>
    /// 초기화. 상점 테이블의 상품 id를 스토어에 등록.
    /// </summary>
    public void Init()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        TableShopData[] arrayShopData = Singleton<TableManager>.Instance.shop.m_arrayShopData;
        for (int i = 0, iMax = arrayShopData.Length; i < iMax; ++i)
        {
            // 광고 제거는 한번만 구매 (비소모성), 코인은 소모성.
            builder.AddProduct(arrayShopData[i].id, arrayShopData[i].type == SHOP_TYPE.REMOVEADS ? ProductType.NonConsumable : ProductType.Consumable);
        }

        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// 구매 요청.
    /// </summary>
    public void Puchase(string productId)
    {
        m_storeController.InitiatePurchase(productId);
    }

    #region IStoreListener
    public void OnInitialized(IStoreController controller)
    {
        m_storeController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("InApp : initialize failed " + error);
    }

    /// <summary>
    /// 구매 성공. 선택한 상점 아이템(m_currentShopData) 지급.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        GameShopData shopData = Singleton<GameDataManager>.Instance.shop.m_currentShopData;

        if (shopData.type == SHOP_TYPE.COINGET)
        {
            // 코인 + 보너스 코인.
            Singleton<GameDataManager>.Instance.common.AddCoin(shopData.coin + shopData.bonus);
            Singleton<GameDataManager>.Instance.common.AddUICoin(shopData.coin + shopData.bonus);
        }
        else if (shopData.type == SHOP_TYPE.REMOVEADS)
        {
            Singleton<GameDataManager>.Instance.common.SetRemoveAD(true);
        }

        MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupShopResult>();

        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// 구매 실패. 지급 없음.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("InApp : purchase failed " + reason);
    }
    #endregion
}
