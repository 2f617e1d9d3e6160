using System.Collections.Generic;

/// <summary>
/// One theme: its normal levels in listLevel and, when the table has a bonus level, the hidden
/// level (index 100) in hiddenLevel.
/// </summary>
public class GameThemeData
{
    public int index;
    public int letter;

    public SaveThemeData saveData;

    public List<GameLevelData> listLevel = new List<GameLevelData>();
    public GameLevelData hiddenLevel;

    public GameThemeData(int index)
    {
        this.index = index;
    }

    public void SetData(TableThemeData tableData, SaveThemeData saveData)
    {
        this.letter = tableData.letter;
        this.saveData = saveData;
    }

    public void SetLevelData(TableThemeData tableData)
    {
        listLevel.Clear();
        hiddenLevel = null;

        // With a bonus level the last slot is the hidden level, index 100; level = 5 with a bonus
        // gives normal levels 1 to 4 and the hidden level.
        bool isHide = (tableData.bonuslevel > 0);

        for(int i = 1, iMax = tableData.level; i <= iMax; ++i)
        {
            int levelIndex = (isHide && i == iMax) ? 100 : i;
            GameLevelData gameLevelData = new GameLevelData(tableData.index, levelIndex);
            gameLevelData.saveData = Singleton<SaveDataManager>.Instance.theme.GetLevelDataByIndex(tableData.index, levelIndex);

            if(levelIndex == 100)
                hiddenLevel = gameLevelData;
            else
                listLevel.Add(gameLevelData);
        }
    }

    /// <summary>
    /// Finds the normal levels and the hidden level (100); null when there is none.
    /// </summary>
    public GameLevelData GetLevelDataByIndex(int levelIndex)
    {
        for(int i = 0, iMax = listLevel.Count; i < iMax; ++i)
        {
            if(listLevel[i].levelIndex == levelIndex)
                return listLevel[i];
        }

        if(hiddenLevel != null && hiddenLevel.levelIndex == levelIndex)
            return hiddenLevel;

        return null;
    }

    /// <summary>
    /// The level being played, or null.
    /// </summary>
    public GameLevelData GetPlayLevel()
    {
        for(int i = 0, iMax = listLevel.Count; i < iMax; ++i)
        {
            if(listLevel[i].saveData.isPlay)
                return listLevel[i];
        }

        return null;
    }
}
