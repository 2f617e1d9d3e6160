/// <summary>
/// Ad settings in use: how many clears between interstitials, the networks in order, the in-house
/// ads.
/// </summary>
public class GameBoostData
{
    public int adshowplaycount;
    public GAMEBOOST_AD_TYPE[] mediationArray;
    public GAMEBOOST_AD_TYPE[] videomediArray;
    public GameBoostInHouseData[] androad;
}
