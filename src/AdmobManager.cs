using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 구글고 제공하는 광고 관리.
/// </summary>
public class AdmobManager
{
    /// <summary>
    /// 배너 뷰.
    /// </summary>
    private BannerView banner;

    /// <summary>
    /// 큰 배너 뷰.
    /// </summary>
    private BannerView big_banner;

    /// <summary>
    /// 페이지 전환 시 보여주는 광고.
    /// </summary>
    private InterstitialAd interstitial;


    // 배너 id
    private string banner_id;

    // 큰 배너 id
    private string big_banner_id;

    // 인터스샬 id
    private string interstitial_id;

    /// <summary>
    /// 인터스티셜 종료시 호출.
    /// </summary>
    private UnityAction m_actionCompleteInter;

    /// <summary>
    /// Req 객체.
    /// </summary>
    private AdRequest adRequest { get { return new AdRequest.Builder().Build(); } }

    /// <summary>
    /// id set.
    /// </summary>
    public void SetIds()
    {
        banner_id = Singleton<TableManager>.Instance.sdkID.sdkID.admobBannerID;
        big_banner_id = Singleton<TableManager>.Instance.sdkID.sdkID.Admob_Big_Banner_ID;
        interstitial_id = Singleton<TableManager>.Instance.sdkID.sdkID.Admob_Interstitial_ID;
    }

    /// <summary>
    /// 초기화.
    /// </summary>
    public void Init()
    {
        // id
        SetIds();

        //banner인 경우
        banner = new BannerView(banner_id, AdSize.Banner, AdPosition.Bottom); //banner위치와 size에 주의하세용.

        //banner Request
        banner.LoadAd(adRequest);
        //숨겨줍니다.
        banner.Hide();

        //banner인 경우
        big_banner = new BannerView(big_banner_id, new AdSize(320, 215), AdPosition.Top); //banner위치와 size에 주의하세용.
        //banner Request
        big_banner.LoadAd(adRequest);
        //숨겨줍니다.
        big_banner.Hide();

        //화면이 끝날 때 광고가 나오는 전면 광고
        interstitial = new InterstitialAd(interstitial_id);

        // The first interstitial load is requested before the close handler is attached.
        LoadInterstitial();

        //광고가 닫혀지면 이벤트 처리하기.
        interstitial.OnAdClosed += (sender, args) =>
        {
            // The callback is cleared after it is called, so each completion fires once. After
            // that the next interstitial is preloaded.
            if (m_actionCompleteInter != null)
                m_actionCompleteInter();
            m_actionCompleteInter = null;
            this.LoadInterstitial();
        };
    }

    /// <summary>
    /// 해제.
    /// </summary>
    public void Release()
    {
        // 광고 파기.
        this.banner.Destroy();
        this.big_banner.Destroy();
        this.interstitial.Destroy();

        // 광고 변수 초기화.
        this.banner = null;
        this.big_banner = null;
        this.interstitial = null;
    }

    /// <summary>
    /// 인터스티셜 생성.
    /// </summary>
    private void LoadInterstitial()
    {
        interstitial.LoadAd(adRequest);
    }


    #region 광고 헬퍼 매소드.

    /// <summary>
    /// 배너 광고 표시.
    /// </summary>
    public void ShowBanner()
    {
        banner.Show();
    }

    /// <summary>
    /// 배너 광고 숨기기.
    /// </summary>
    public void HideBanner()
    {
        banner.Hide();
    }

    /// <summary>
    /// 큰 배나 광고 표시.
    /// </summary>
    public void ShowBicBanner()
    {
        big_banner.Show();
    }

    /// <summary>
    /// 큰 배너 광고 숨기기.
    /// </summary>
    public void HideBicBanner()
    {
        big_banner.Hide();
    }

    /// <summary>
    /// 인터스티셜 광고 표시.
    /// </summary>
    public void ShowInterstitial(UnityAction actionCompleteInter)
    {
        // The callback is stored until OnAdClosed fires. A second Show before close would replace
        // the first callback.
        m_actionCompleteInter = actionCompleteInter;
        interstitial.Show();
    }

    // 전면 광고가 표시됩니다 준비.
    public bool IsInterstitialLoaded()
    {
        return interstitial.IsLoaded();
    }
    #endregion
}
