/// <summary>
/// Ad settings: the default table in Resources or the downloaded configuration (same shape).
/// </summary>
public class TableGameBoost
{
    public int adshowplaycount;
    public GAMEBOOST_AD_TYPE[] mediationArray;
    public GAMEBOOST_AD_TYPE[] videomediArray;
    public TableGameBoostInHouseData[] androad;
}
