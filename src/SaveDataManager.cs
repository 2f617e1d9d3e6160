using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// The player's progress, kept as JSON under Application.persistentDataPath. The Get*/GetOrNew*
/// methods make and keep a record the first time it is asked for, so a fresh install starts empty.
/// </summary>
public class SaveDataManager : Singleton<SaveDataManager> {

    public const string FILE_SAVE_DATA = "SaveData.json";
    public const string FILE_GAMEBOOST_IMAGE = "GameBoostImage.json";

    public class Collect
    {
        public List<SaveCollectData> listCollectData = new List<SaveCollectData>();

        public SaveCollectData GetOrNewCollectDataByType(WORD_TYPE type)
        {
            for(int i = 0, iMax = listCollectData.Count; i < iMax; ++i)
            {
                if(listCollectData[i].type == type)
                    return listCollectData[i];
            }

            SaveCollectData saveCollectData = new SaveCollectData();
            saveCollectData.type = type;
            listCollectData.Add(saveCollectData);
            return saveCollectData;
        }
    }

    public class Common
    {
        public SaveCommonData m_commonData = new SaveCommonData();

        /// <summary>
        /// The coin total and refresh time live in GameDataManager.common; they are copied here
        /// before saving.
        /// </summary>
        public void SetData()
        {
            m_commonData.coin = Singleton<GameDataManager>.Instance.common.m_coin;
            m_commonData.refreshTime = Singleton<GameDataManager>.Instance.common.m_refreshTime;
        }
    }

    public class DailyGift
    {
        public SaveDailyGiftData m_saveDailyGiftData = new SaveDailyGiftData();
    }

    public class DailyMission
    {
        public List<SaveDailyMissionData> listDailyMissionData = new List<SaveDailyMissionData>();

        public SaveDailyMissionData GetOrNewDailyMissionDataByIndex(int index)
        {
            for(int i = 0, iMax = listDailyMissionData.Count; i < iMax; ++i)
            {
                if(listDailyMissionData[i].index == index)
                    return listDailyMissionData[i];
            }

            SaveDailyMissionData saveDailyMissionData = new SaveDailyMissionData();
            saveDailyMissionData.index = index;
            listDailyMissionData.Add(saveDailyMissionData);
            return saveDailyMissionData;
        }
    }

    /// <summary>
    /// Downloaded ad images, kept in a file of their own: they are not progress and are not part
    /// of ToJson.
    /// </summary>
    public class GameBoost
    {
        public List<SaveGameBoostImageData> listImageData = new List<SaveGameBoostImageData>();

        public void LoadData()
        {
            string path = GetFilePath(FILE_GAMEBOOST_IMAGE);
            if(File.Exists(path))
                listImageData = JsonConvert.DeserializeObject<List<SaveGameBoostImageData>>(File.ReadAllText(path));
        }

        public void SaveData()
        {
            File.WriteAllText(GetFilePath(FILE_GAMEBOOST_IMAGE), JsonConvert.SerializeObject(listImageData));
        }

        public SaveGameBoostImageData GetImageDataByFileName(string fileName)
        {
            for(int i = 0, iMax = listImageData.Count; i < iMax; ++i)
            {
                if(listImageData[i].fileName == fileName)
                    return listImageData[i];
            }

            return null;
        }

        public void AddNewImage(string fileName, byte[] byteTexture)
        {
            SaveGameBoostImageData imageData = new SaveGameBoostImageData();
            imageData.fileName = fileName;
            imageData.byteTexture = byteTexture;
            listImageData.Add(imageData);
        }
    }

    public class Theme
    {
        public List<SaveThemeData> listThemeData = new List<SaveThemeData>();
        public List<SaveLevelData> listLevelData = new List<SaveLevelData>();

        public SaveThemeData GetThemeDataByIndex(int index)
        {
            for(int i = 0, iMax = listThemeData.Count; i < iMax; ++i)
            {
                if(listThemeData[i].index == index)
                    return listThemeData[i];
            }

            SaveThemeData saveThemeData = new SaveThemeData();
            saveThemeData.index = index;
            listThemeData.Add(saveThemeData);
            return saveThemeData;
        }

        public SaveLevelData GetLevelDataByIndex(int themeIndex, int levelIndex)
        {
            for(int i = 0, iMax = listLevelData.Count; i < iMax; ++i)
            {
                if(listLevelData[i].themeIndex == themeIndex && listLevelData[i].levelIndex == levelIndex)
                    return listLevelData[i];
            }

            SaveLevelData saveLevelData = new SaveLevelData();
            saveLevelData.themeIndex = themeIndex;
            saveLevelData.levelIndex = levelIndex;
            listLevelData.Add(saveLevelData);
            return saveLevelData;
        }
    }

    [DataNode, JsonProperty]
    public SaveDataManager.Collect collect { get; private set; }
    [DataNode, JsonProperty]
    public SaveDataManager.Common common { get; private set; }
    [DataNode, JsonProperty]
    public SaveDataManager.DailyGift dailyGift { get; private set; }
    [DataNode, JsonProperty]
    public SaveDataManager.DailyMission dailyMission { get; private set; }
    [DataNode, JsonIgnore]
    public SaveDataManager.GameBoost gameBoost { get; private set; }
    [DataNode, JsonProperty]
    public SaveDataManager.Theme theme { get; private set; }

    /// <summary>
    /// With no save file (a fresh install) the records stay empty.
    /// </summary>
    public void LoadData()
    {
        string path = GetFilePath(FILE_SAVE_DATA);
        if(File.Exists(path))
            FromJson(File.ReadAllText(path));
    }

    public void SaveData()
    {
        File.WriteAllText(GetFilePath(FILE_SAVE_DATA), ToJson());
        gameBoost.SaveData();
    }

    /// <summary>
    /// The progress as JSON (what SaveData writes), with the coin total and refresh time taken
    /// from GameDataManager.common.
    /// </summary>
    public string ToJson()
    {
        common.SetData();
        return JsonConvert.SerializeObject(this, Formatting.Indented);
    }

    /// <summary>
    /// Replaces the progress records with those in json. GameDataManager keeps the records it
    /// was loaded with until its LoadData runs again.
    /// </summary>
    public void FromJson(string json)
    {
        JsonConvert.PopulateObject(json, this, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
    }

    static string GetFilePath(string fileName)
    {
        return Path.Combine(Application.persistentDataPath, fileName);
    }
}
