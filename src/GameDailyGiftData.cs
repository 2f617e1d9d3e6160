/// <summary>
/// Today's gift, kept in its save record.
/// </summary>
public class GameDailyGiftData
{
    public SaveDailyGiftData saveData;

    /// <summary>
    /// A new day's gift: coins to pay and ready to be taken.
    /// </summary>
    public void RefreshData(int coins)
    {
        saveData.reward = coins;
        saveData.isEnableReward = true;
    }

    public void SetReward(bool isEnableReward)
    {
        saveData.isEnableReward = isEnableReward;
    }
}
