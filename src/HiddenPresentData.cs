/// <summary>
/// A gift box on a board tile of a hidden stage. Opening it gives rewardCount items of kind
/// itemIndex; one box a stage gets 1 or 2 (WordHiddenItemManager).
/// </summary>
public class HiddenPresentData
{
    public enum PRESENT_STATE
    {
        NOT_OPEN,
        GET_REWARD,
    }

    public int x;
    public int y;
    public int itemIndex;
    public int index;
    public int rewardCount;
    public PRESENT_STATE state;

    public HiddenPresentData(WordTileData tile, int itemIndex, int index)
    {
        this.x = tile.x;
        this.y = tile.y;
        this.itemIndex = itemIndex;
        this.index = index;
        this.rewardCount = 1;
        this.state = PRESENT_STATE.NOT_OPEN;
    }
}
