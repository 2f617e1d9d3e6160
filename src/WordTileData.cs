/*
 * Holds one grid cell's letter, position and flags; the constructor sets only the position, and
 * SetData fills the rest later.
 */
using UnityEngine;

public class WordTileData
{
    public string letter;
    public int x;
    public int y;

    public bool isAnswer;
    public bool isEnable;

    public WordTileData(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public void SetData(bool isEnable, bool isAnswer, string letter)
    {
        this.isEnable = isEnable;
        this.isAnswer = isAnswer;
        this.letter = letter;
    }

    /// <summary>
    /// Changes only the answer flag and leaves the letter and enabled state as they were.
    /// </summary>
    public void SetAnswer(bool isAnswer)
    {
        this.isAnswer = isAnswer;
    }
}
