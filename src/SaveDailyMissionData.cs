/// <summary>
/// Saved state of one daily mission; a new day clears it again.
/// </summary>
public class SaveDailyMissionData
{
    public int index;
    public bool isClear;

    public void RefreshData()
    {
        isClear = false;
    }
}
