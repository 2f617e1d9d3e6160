/// <summary>
/// Word collection row: every repeat words of this type pay reward coins.
/// </summary>
public class TableCollectData
{
    public WORD_TYPE type;
    public int repeat;
    public int reward;
}
