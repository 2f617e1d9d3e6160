/// <summary>
/// One hidden stage item and how many of it the current hidden stage has found.
/// </summary>
public class GameHiddenStageItemData
{
    public int index;
    public int reward_coin;
    public int probability_percent;

    public int getCount;

    public GameHiddenStageItemData(TableHiddenStageItemData tableData)
    {
        this.index = tableData.index;
        this.reward_coin = tableData.reward_coin;
        this.probability_percent = tableData.probability_percent;
    }
}
