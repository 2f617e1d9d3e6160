using System.Collections.Generic;

/// <summary>
/// One level: the wheel letters (title), the board words, the words that count as extra, event
/// or impure, and the board size in tiles.
/// </summary>
public class TableLevelData
{
    public string title;
    public TableWordData[] words;
    public List<string> extras = new List<string>();
    public List<string> events = new List<string>();
    public List<string> impure = new List<string>();
    public int width;
    public int height;
}
