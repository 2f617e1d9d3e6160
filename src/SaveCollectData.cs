/// <summary>
/// Saved word collection of one type: words collected and the count at which the next reward is
/// paid (0 = not set yet, GameCollectData fills it from repeat).
/// </summary>
public class SaveCollectData
{
    public WORD_TYPE type;
    public int collectCount;
    public int rewardCount;
}
