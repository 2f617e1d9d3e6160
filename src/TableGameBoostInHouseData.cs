/// <summary>
/// One in-house ad: where a tap leads and the image to show.
/// </summary>
public class TableGameBoostInHouseData
{
    public string adlink;
    public string adimgurl;
}
