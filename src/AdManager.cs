/*
 * A lazily created singleton that fronts three ad providers: AdmobManager for the small and big
 * banners and interstitials, and AdVungleManager and ApplovinManager components for interstitials
 * and rewarded video. Init must run before any show, hide or ready call, because the provider
 * fields are set only there. Interstitial and rewarded requests walk ordered provider lists from
 * the game-boost data and use the first provider that is ready. Rewarded outcomes come back from
 * the providers into the single action set by SetShowResultAction. The remove-ads flag blocks
 * banners and interstitials, and a stage-clear counter compared with adshowplaycount decides when
 * CheckShowInterstitial fires.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

/// <summary>
/// 광고 생성 및 관리.
/// </summary>
public class AdManager
{
    // singleton
    static AdManager instance;

    private AdmobManager admob;
    private AdVungleManager advungle;
    private ApplovinManager applovin;

    // 버튼 광고 호출후 호출,비디오 버튼에 할당하기위함
    private UnityAction<bool> m_action_show_result;

    // singleton
    public static AdManager Instance
    {
        get
        {
            // The first access creates the instance, but no provider exists until Init is called
            // on it.
            if (instance == null)
            {
                instance = new AdManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Set to true whenever an interstitial or rewarded show is attempted; nothing in this class
    /// sets it back to false.
    /// </summary>
    public bool isNotShowPauseAd { get; set; }

    // 광고
    public int m_interstitial_stage_clear_count { get; set; }


    public void Init()
    {
        Singleton<GameDataManager>.Instance.common.m_eventRemoveAD.AddListener(BuyRemoveAD);

        admob = new AdmobManager();

        // The Vungle and AppLovin managers are MonoBehaviours, so each gets its own GameObject
        // that is kept across scene loads. The "ApplovinManager" name matches the listener name
        // that ApplovinManager.Init passes to SetUnityAdListener.
        GameObject goVungle = new GameObject("Vungle");
        UnityEngine.Object.DontDestroyOnLoad(goVungle);
        advungle = goVungle.AddComponent<AdVungleManager>();

        GameObject goApplovinMgr = new GameObject("ApplovinManager");
        UnityEngine.Object.DontDestroyOnLoad(goApplovinMgr);
        applovin = goApplovinMgr.AddComponent<ApplovinManager>();

        admob.Init();
        advungle.Init();
        applovin.Init();

        // Both video providers report into RewardedResult, which forwards to the action stored by
        // SetShowResultAction.
        applovin.SetShowResultAction(RewardedResult);
        advungle.SetShowResultAction(RewardedResult);
    }


    public void Release()
    {
        admob.Release();
    }

    void BuyRemoveAD()
    {
        if (Singleton<GameDataManager>.Instance.common.m_isRemoveAD)
        {
            HideBanner();
            HideBicBanner();
        }
    }

    public void ShowBanner()
    {
        if (Singleton<GameDataManager>.Instance.common.m_isRemoveAD)
            return;
        admob.ShowBanner();
    }

    public void HideBanner()
    {
        admob.HideBanner();
    }


    public void ShowBicBanner()
    {
        if (Singleton<GameDataManager>.Instance.common.m_isRemoveAD)
            return;
        admob.ShowBicBanner();
    }

    public void HideBicBanner()
    {
        admob.HideBicBanner();
    }

    public void ShowInterstitial(UnityAction onComplete = null)
    {
        // With ads removed, the completion callback still runs at once, so the caller's flow
        // continues as if an ad had closed.
        if (Singleton<GameDataManager>.Instance.common.m_isRemoveAD)
        {
            if (onComplete != null)
                onComplete();

            return;
        }
        bool bShow = false;
        // Walks mediationArray in order and shows the first ready provider, then resets the
        // stage-clear count. For example, with [VUNGLE, ADMOB] and Vungle not ready, the AdMob
        // interstitial is shown.
        for (int i = 0; i < Singleton<GameDataManager>.Instance.gameboost.gameboostData.mediationArray.Length; i++)
        {
            if (Singleton<GameDataManager>.Instance.gameboost.gameboostData.mediationArray[i] == GAMEBOOST_AD_TYPE.APPLOVIN)
            {
                if (applovin.IsInterstitialLoaded())
                {
                    applovin.ShowInterstitial(onComplete);
                    InitInterstitialCondition();
                    bShow = true;
                    break;
                }
            }
            else if (Singleton<GameDataManager>.Instance.gameboost.gameboostData.mediationArray[i] == GAMEBOOST_AD_TYPE.VUNGLE)
            {
                if (advungle.isReadyShow(false))
                {
                    advungle.ShowInterstitial(onComplete);
                    InitInterstitialCondition();
                    bShow = true;
                    break;
                }
            }
            else if (Singleton<GameDataManager>.Instance.gameboost.gameboostData.mediationArray[i] == GAMEBOOST_AD_TYPE.ADMOB)
            {
                if (admob.IsInterstitialLoaded())
                {
                    admob.ShowInterstitial(onComplete);
                    InitInterstitialCondition();
                    bShow = true;
                    break;
                }
            }
        }
        // When no provider is ready, the callback runs immediately so the caller is not left
        // waiting.
        if (!bShow)
        {
            if (onComplete != null)
                onComplete();
        }

        isNotShowPauseAd = true;
    }

    public bool IsShowRewarded()
    {
        // Checks only Vungle and AppLovin, and ignores the order in videomediArray.
        return advungle.isReadyShow(true) || applovin.isReadyShow();
    }

    public void ShowRewarded()
    {
        isNotShowPauseAd = true;
        bool bShow = false;
        // Uses the same first-ready rule over videomediArray; only APPLOVIN and VUNGLE entries can
        // show a video here.
        for (int i = 0; i < Singleton<GameDataManager>.Instance.gameboost.gameboostData.videomediArray.Length; i++)
        {
            if (Singleton<GameDataManager>.Instance.gameboost.gameboostData.videomediArray[i] == GAMEBOOST_AD_TYPE.APPLOVIN)
            {
                if (applovin.isReadyShow())
                {
                    applovin.ShowAd();
                    bShow = true;
                    break;
                }
            }
            else if (Singleton<GameDataManager>.Instance.gameboost.gameboostData.videomediArray[i] == GAMEBOOST_AD_TYPE.VUNGLE)
            {
                if (advungle.isReadyShow(true))
                {
                    advungle.ShowAd();
                    bShow = true;
                    break;
                }
            }
        }

        // When nothing is ready, failure is reported synchronously through the same action the
        // providers use.
        if (!bShow)
        {
            if (m_action_show_result != null)
                m_action_show_result(false);
        }
    }

    // 버튼 광고 호춭후 호출,비디오 버튼에 할당하기위함
    public void SetShowResultAction(UnityAction<bool> action_show_result)
    {
        // Only one action is held, so a later call replaces the earlier one.
        m_action_show_result = action_show_result;
    }

    /// <summary>
    /// 광고 시청후 결과 확인.
    /// </summary>
    void RewardedResult(bool isSuccess)
    {
        if (m_action_show_result != null)
            m_action_show_result(isSuccess);
    }

    /// <summary>
    /// 광고 종류볼 조건 추가
    /// </summary>
    public void AddConditionAd_StageClear()
    {
        this.m_interstitial_stage_clear_count++;
    }

    public void CheckShowInterstitial()
    {
        // For example, with adshowplaycount 3, the third AddConditionAd_StageClear brings the
        // count to 3 and a show is attempted. The count resets only when a provider actually
        // shows, so if none was ready the next check tries again.
        if (m_interstitial_stage_clear_count >= Singleton<GameDataManager>.Instance.gameboost.gameboostData.adshowplaycount)
        {
            ShowInterstitial(null);
        }
    }

    public bool IsShowInterstitial()
    {
        return m_interstitial_stage_clear_count >= Singleton<GameDataManager>.Instance.gameboost.gameboostData.adshowplaycount;
    }

    void InitInterstitialCondition()
    {
        m_interstitial_stage_clear_count = 0;
    }
}
