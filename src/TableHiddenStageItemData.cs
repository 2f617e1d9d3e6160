/// <summary>
/// Hidden stage item row: the coins one item pays and its chance in percent.
/// </summary>
public class TableHiddenStageItemData
{
    public int index;
    public int reward_coin;
    public int probability_percent;
}
