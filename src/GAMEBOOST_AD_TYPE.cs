/// <summary>
/// Lists the ad sources in gameboost, starting at zero.
/// </summary>
public enum GAMEBOOST_AD_TYPE
{
    ADMOB = 0,
    APPLOVIN,
    VUNGLE,
}
