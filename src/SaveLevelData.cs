using System.Collections.Generic;

/// <summary>
/// Saved progress of one level: the words found and whether it is cleared or being played.
/// </summary>
public class SaveLevelData
{
    public int themeIndex;
    public int levelIndex;

    public List<string> answer = new List<string>();
    public List<string> extra = new List<string>();
    public List<string> events = new List<string>();

    public bool isClear;
    public bool isPlay;
}
