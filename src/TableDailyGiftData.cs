/// <summary>
/// Daily gift row: picked with weight rate (the rates sum to 100), pays coins.
/// </summary>
public class TableDailyGiftData
{
    public int rate;
    public int coins;
}
