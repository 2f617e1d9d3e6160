/// <summary>
/// Ids and keys of the ad and analytics services.
/// </summary>
public class TableSDKIDData
{
    public string admobBannerID;
    public string Admob_Big_Banner_ID;
    public string Admob_Interstitial_ID;
    public string flurryIOSKey;
    public string flurryAndroidKey;
}
