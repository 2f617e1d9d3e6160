/// <summary>
/// Saved daily gift: whether today's gift can still be taken and how many coins it pays.
/// </summary>
public class SaveDailyGiftData
{
    public bool isEnableReward;
    public int reward;
}
