/*
 * Collects the grid cells a letter effect should touch, each tagged with a LETTER_SHOW_TYPE. sum
 * is fixed at construction. isEnable turns true on the first added cell and false again after
 * Reset. AddPosition appends every call, even for a cell already listed, but a SHOW_BACK request
 * is raised to SHOW_LETTER when that cell was already recorded as SHOW_LETTER.
 */
using System.Collections.Generic;

public class MapLetterEffectData
{
    public struct LetterPosition
    {
        public int x;
        public int y;
        public LETTER_SHOW_TYPE type;

        public LetterPosition(int x, int y, LETTER_SHOW_TYPE type)
        {
            this.x = x;
            this.y = y;
            this.type = type;
        }
    }

    public int sum;
    public bool isEnable;
    public List<LetterPosition> listPosition = new List<LetterPosition>();

    public MapLetterEffectData(int sum)
    {
        this.sum = sum;
        this.isEnable = false;
    }

    public void Reset()
    {
        this.isEnable = false;
        this.listPosition.Clear();
    }

    public void AddPosition(int x, int y, LETTER_SHOW_TYPE type)
    {
        this.isEnable = true;
        // For example, adding (2,3,SHOW_LETTER) and then (2,3,SHOW_BACK) stores the second entry
        // as SHOW_LETTER too; the list then holds two entries for that cell.
        if (type == LETTER_SHOW_TYPE.SHOW_BACK && Contain(x, y) == true)
        {
            if (GetSamePositionData(x, y).type == LETTER_SHOW_TYPE.SHOW_LETTER)
            {
                type = LETTER_SHOW_TYPE.SHOW_LETTER;
            }
        }

        this.listPosition.Add(new LetterPosition(x, y, type));
    }

    private bool Contain(int x, int y)
    {
        for (int i = 0, max = this.listPosition.Count; i < max; i++)
        {
            if (this.listPosition[i].x == x)
            {
                if (this.listPosition[i].y == y)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first entry for the cell; the caller only calls this after Contain has confirmed
    /// one exists.
    /// </summary>
    private LetterPosition GetSamePositionData(int x, int y)
    {
        for (int i = 0, max = this.listPosition.Count; i < max; i++)
        {
            if (this.listPosition[i].x == x)
            {
                if (this.listPosition[i].y == y)
                {
                    return this.listPosition[i];
                }
            }
        }
        
        // The (-1,-1,NONE) value stands for "no entry at this cell".
        return new LetterPosition(-1, -1, LETTER_SHOW_TYPE.NONE);
    }
}
