using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Vungle 광고 관리.
/// </summary>
public class AdVungleManager : MonoBehaviour
{
    // app id
    const string APP_ID = "YOUR_VUNGLE_APP_ID";

    // 인터스티셜 placement id
    const string PLACEMENT_INTERSTITIAL = "YOUR_VUNGLE_INTERSTITIAL_ID";

    // 동영상(보상) placement id
    const string PLACEMENT_REWARDED = "YOUR_VUNGLE_REWARDED_ID";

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
        Vungle.Init(APP_ID);
        Vungle.onAdFinished += OnAdFinished;
        Vungle.LoadAd(PLACEMENT_INTERSTITIAL);
        Vungle.LoadAd(PLACEMENT_REWARDED);
    }

    /// <summary>
    /// 콜백.
    /// </summary>
    public void SetShowResultAction(UnityAction<bool> action_show_result)
    {
        m_action_show_result = action_show_result;
    }

    /// <summary>
    /// 광고 준비 체크.
    /// </summary>
    public bool isReadyShow(bool isRewarded)
    {
        return Vungle.IsAdvertAvailable(isRewarded ? PLACEMENT_REWARDED : PLACEMENT_INTERSTITIAL);
    }

    /// <summary>
    /// 인터스티셜 표시.
    /// </summary>
    public void ShowInterstitial(UnityAction actionCompleteInter)
    {
        m_actionCompleteInter = actionCompleteInter;
        Vungle.PlayAd(PLACEMENT_INTERSTITIAL);
    }

    /// <summary>
    /// 동영상 광고.
    /// </summary>
    public void ShowAd()
    {
        Vungle.PlayAd(PLACEMENT_REWARDED);
    }

    void OnAdFinished(string placementId, bool isCompletedView)
    {
        if (placementId == PLACEMENT_REWARDED)
        {
            // ApplovinManager처럼 끝까지 본 경우에만 true를 알림.
            if (isCompletedView && m_action_show_result != null)
                m_action_show_result(true);
        }
        else
        {
            // 완료 콜백은 한번만 호출.
            if (m_actionCompleteInter != null)
                m_actionCompleteInter();
            m_actionCompleteInter = null;
        }

        // 다음 광고 준비.
        Vungle.LoadAd(placementId);
    }
}
