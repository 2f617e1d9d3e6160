/// <summary>
/// Daily mission row with the level it plays.
/// </summary>
public class TableDailyMissionData
{
    public int index;
    public int reward;
    public TableLevelData level;
}
