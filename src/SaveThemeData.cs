/// <summary>
/// Saved state of one theme.
/// </summary>
public class SaveThemeData
{
    public int index;
    public bool isOpen;
    public bool isClear;
}
