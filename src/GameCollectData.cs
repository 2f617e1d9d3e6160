/*
 * Pairs a table entry's type, repeat and reward with its save record and holds a list of words for
 * that entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameCollectData
{
    public WORD_TYPE type;
    public int repeat;
    public int reward;

    public SaveCollectData saveData;
    public List<string> listWord = new List<string>();

    public GameCollectData()
    {

    }

    public GameCollectData( TableCollectData tableData, SaveCollectData saveData)
    {
        this.type   = tableData.type;
        this.repeat = tableData.repeat;
        this.reward = tableData.reward;

        this.saveData = saveData;

        // A zero rewardCount is treated as unset and seeded with repeat, which changes the shared
        // save object.
        if( saveData.rewardCount == 0 )
        {
            saveData.rewardCount = repeat;
        }
    }
}
