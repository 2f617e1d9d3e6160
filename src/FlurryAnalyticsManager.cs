// Flurry AnalyticsSDK
using UnityEngine;
using FlurryAnalytics;

/// <summary>
/// Flurry Analytics Manager.
/// </summary>
public class FlurryAnalyticsManager : Singleton<FlurryAnalyticsManager>
{
    /// <summary>
    /// Flurry 인스턴스.
    /// </summary>
    private IAnalytics service;

    /// <summary>
    /// 초기화.
    /// </summary>
    public void Init()
    {
        // 인스턴스 생성.
        this.service = FlurryAnalytics.MonoSingleton<Flurry>.Instance;

        // 로그 레벨 설정 (에러 ~ 디버그).
        this.service.SetLogLevel(LogLevel.All);

        // 세션 시작. (id 등록).
        this.service.StartSession(Singleton<TableManager>.Instance.sdkID.sdkID.flurryIOSKey, Singleton<TableManager>.Instance.sdkID.sdkID.flurryAndroidKey);
    }
}
