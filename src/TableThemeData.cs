/// <summary>
/// One theme row. level counts the level slots; with bonuslevel > 0 the last slot is the hidden
/// level (index 100). letter is the number of wheel letters.
/// </summary>
public class TableThemeData
{
    public int index;
    public int level;
    public int bonuslevel;
    public int letter;
}
