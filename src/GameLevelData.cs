/// <summary>
/// One level of a theme: its table data and the player's save (set by the caller).
/// </summary>
public class GameLevelData
{
    public int themeIndex;
    public int levelIndex;

    public SaveLevelData saveData;
    public TableLevelData tableData;

    public GameLevelData(int themeIndex, int levelIndex)
    {
        this.themeIndex = themeIndex;
        this.levelIndex = levelIndex;

        this.tableData = Singleton<TableManager>.Instance.theme.GetLevelData(themeIndex, levelIndex);
    }
}
