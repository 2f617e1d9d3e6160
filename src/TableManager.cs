/*
 * Loads the game's fixed data tables from JSON text assets and keeps them for reading. Each nested
 * holder class owns one table (Theme owns two) and fills its field through the shared static
 * LoadTable, which deserializes with Json.NET into the field's type. The manager's LoadData calls
 * the holders one after another, and each holder's field stays null until its own LoadData runs.
 * LoadData calls through the holder properties without null checks, so they must already hold
 * instances when it runs.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Read-only game tables, loaded from the JSON files in Resources/Table.
/// </summary>
public class TableManager : Singleton<TableManager> {

    public class Collect
    {
        public TableCollectData[] m_arrayCollect;

        public void LoadData()
        {
            m_arrayCollect = LoadTable<TableCollectData[]>("Collect");
        }
    }

    public class DailyGift
    {
        public TableDailyGiftData[] m_arrayDailyGift;

        public void LoadData()
        {
            m_arrayDailyGift = LoadTable<TableDailyGiftData[]>("DailyGift");
        }
    }

    public class DailyMission
    {
        public TableDailyMissionData[] m_arrayDailyMission;

        public void LoadData()
        {
            m_arrayDailyMission = LoadTable<TableDailyMissionData[]>("DailyMission");
        }
    }

    public class GameBoost
    {
        public TableGameBoost m_gameBoost;

        /// <summary>
        /// The default ad settings; GameBoostManager replaces them with a downloaded table.
        /// </summary>
        public void LoadData()
        {
            m_gameBoost = LoadTable<TableGameBoost>("GameBoost");
        }
    }

    public class HiddenStage
    {
        public TableHiddenStageItemData[] m_arrayHiddenStageItem;

        public void LoadData()
        {
            m_arrayHiddenStageItem = LoadTable<TableHiddenStageItemData[]>("HiddenStage");
        }
    }

    public class SDKID
    {
        public TableSDKIDData sdkID;

        public void LoadData()
        {
            // Deserialized as one object rather than an array of rows.
            sdkID = LoadTable<TableSDKIDData>("SDKID");
        }
    }

    public class Shop
    {
        public TableShopData[] m_arrayShopData;

        public void LoadData()
        {
            m_arrayShopData = LoadTable<TableShopData[]>("Shop");
        }
    }

    public class Theme
    {
        public TableThemeData[] m_arrayThemeData;

        // Level.json keys a level by "theme-level", the hidden level being 100 (e.g. "4-100").
        public Dictionary<string, TableLevelData> m_dicLevelData;

        public void LoadData()
        {
            m_arrayThemeData = LoadTable<TableThemeData[]>("Theme");
            // Theme and level tables are read together here, so GetLevelData works only after this
            // call.
            m_dicLevelData = LoadTable<Dictionary<string, TableLevelData>>("Level");
        }

        public TableLevelData GetLevelData(int themeIndex, int levelIndex)
        {
            // Builds the key from both indices, e.g. theme 4, level 2 gives "4-2"; a key absent
            // from Level.json makes the indexer throw KeyNotFoundException.
            return m_dicLevelData[string.Format("{0}-{1}", themeIndex, levelIndex)];
        }
    }

    [DataNode]
    public TableManager.Collect collect { get; private set; }
    [DataNode]
    public TableManager.DailyGift dailyGift { get; private set; }
    [DataNode]
    public TableManager.DailyMission dailyMission { get; private set; }
    [DataNode]
    public TableManager.GameBoost gameBoost { get; private set; }
    [DataNode]
    public TableManager.HiddenStage hiddenStage { get; private set; }
    [DataNode]
    public TableManager.SDKID sdkID { get; private set; }
    [DataNode]
    public TableManager.Shop shop { get; private set; }
    [DataNode]
    public TableManager.Theme theme { get; private set; }

    /// <summary>
    /// gameBoost is not loaded here: GameBoostManager loads it when it sets up the ads.
    /// </summary>
    public void LoadData()
    {
        // No holder reads another's table, so these calls can run in any order.
        collect.LoadData();
        dailyGift.LoadData();
        dailyMission.LoadData();
        hiddenStage.LoadData();
        sdkID.LoadData();
        shop.LoadData();
        theme.LoadData();
    }

    static T LoadTable<T>(string name)
    {
        // name is the asset path under Resources/Table without extension; a missing asset makes
        // Resources.Load return null, and reading .text then throws.
        return JsonConvert.DeserializeObject<T>(Resources.Load<TextAsset>("Table/" + name).text);
    }
}
