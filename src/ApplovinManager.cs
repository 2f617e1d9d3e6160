/*
 * Wraps static AppLovin SDK calls in a MonoBehaviour so the SDK can deliver event strings to it.
 * Init starts the SDK, registers this object's name as the listener and preloads both ad kinds.
 * onAppLovinEventReceived matches those strings to run the stored interstitial callback, report
 * rewards, and reload ads after they close or fail to load.
 */
using UnityEngine.Events;
using UnityEngine;

public class ApplovinManager : MonoBehaviour
{
    /// <summary>
    /// 인터스티셜 종료시 호출.
    /// </summary>
    private UnityAction m_actionCompleteInter;

    /// <summary>
    /// 광고 호출후 호출,비디오 버튼에 할당하기위함.
    /// </summary>
    private UnityAction<bool> m_action_show_result;

    /// <summary>
    /// 초기화.
    /// </summary>
    public void Init()
    {
        AppLovin.InitializeSdk();
        // This name must match the GameObject that AdManager creates for this component.
        AppLovin.SetUnityAdListener("ApplovinManager");
        AppLovin.LoadRewardedInterstitial();
        AppLovin.PreloadInterstitial();
    }

    /// <summary>
    /// 콜백.
    /// </summary>
    public void SetShowResultAction(UnityAction<bool> action_show_result)
    {
        m_action_show_result = action_show_result;
    }

    /// <summary>
    /// 인터스티셜 체크.
    /// </summary>
    public bool IsInterstitialLoaded()
    {
        return AppLovin.HasPreloadedInterstitial();
    }

    /// <summary>
    /// 인터스티셜 표시.
    /// </summary>
    public void ShowInterstitial(UnityAction actionCompleteInter)
    {
        // The stored callback runs and is cleared when a HIDDENINTER event arrives.
        m_actionCompleteInter = actionCompleteInter;
        AppLovin.ShowInterstitial();
    }

    /// <summary>
    /// 동영상 광고 체크.
    /// </summary>
    public bool isReadyShow()
    {
        return AppLovin.IsIncentInterstitialReady();
    }

    /// <summary>
    /// 동영상 광고.
    /// </summary>
    public void ShowAd()
    {
        AppLovin.ShowRewardedInterstitial();
    }

    /// <summary>
    /// Branches are tested in order with Contains, and only the first match runs. The
    /// DISPLAYEDINTER, LOADEDINTER and LOADEDREWARDED events do nothing.
    /// </summary>
    void onAppLovinEventReceived(string strEvent)
    {
        if (strEvent.Contains("DISPLAYEDINTER"))
        {

        }
        else if (strEvent.Contains("HIDDENINTER"))
        {
            if (m_actionCompleteInter != null)
                m_actionCompleteInter();
            m_actionCompleteInter = null;
            // Preloads the next interstitial so that IsInterstitialLoaded can become true again.
            AppLovin.PreloadInterstitial();
        }
        else if (strEvent.Contains("LOADEDINTER"))
        {

        }
        else if (strEvent.Contains("LOADINTERFAILED"))
        {
            AppLovin.PreloadInterstitial();
        }
        else if (strEvent.Contains("REWARDAPPROVEDINFO"))
        {
            // Only success is reported from here; no event in this method reports false.
            if (m_action_show_result != null)
                m_action_show_result(true);
        }
        else if (strEvent.Contains("LOADEDREWARDED"))
        {

        }
        else if (strEvent.Contains("LOADREWARDEDFAILED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }
        else if (strEvent.Contains("HIDDENREWARDED"))
        {
            // Reloads after the video closes so that isReadyShow can turn true for the next
            // request.
            AppLovin.LoadRewardedInterstitial();
        }
    }
}
