/// <summary>
/// One daily mission: its reward, its level and the player's save.
/// </summary>
public class GameDailyMissionData
{
    public int index;
    public int reward;

    public SaveDailyMissionData saveData;
    public TableLevelData tableData;

    public GameDailyMissionData(TableDailyMissionData tableData, SaveDailyMissionData saveData)
    {
        this.index = tableData.index;
        this.reward = tableData.reward;
        this.tableData = tableData.level;

        this.saveData = saveData;
    }
}
