/// <summary>
/// Lists the kinds of daily mission, with NONE as zero.
/// </summary>
public enum DAILYMISSION_TYPE
{
    NONE = 0,
    SOFT,
    SWEET,
    TASTY,
}
