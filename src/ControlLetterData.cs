/*
 * Holds one letter with its local layout position, plus a world position that is filled in later
 * from the placed item.
 */
using UnityEngine;

public class ControlLetterData
{
	public float worldX;
	public float worldY;
	public float localX;
	public float localY;
    public string letter;

    public ControlLetterData() { }

    public ControlLetterData(float localX, float localY, string letter)
    {
        this.localX = localX;
        this.localY = localY;
        this.letter = letter;
    }
}
