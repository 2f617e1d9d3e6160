/// <summary>
/// One answer word of a level: its start cell on the 19 x 13 board and its direction.
/// </summary>
public class TableWordData
{
    public string word;
    public int x;
    public int y;
    public WORD_DIRECTION direction;
}
