/*
 * Assembles the game's runtime state by pairing static table rows from TableManager with persisted
 * records from SaveDataManager, grouped into nested sub-managers reached through the
 * GameDataManager singleton. The outer LoadData runs most sub-loaders in a fixed order, while
 * ingame needs no loading and gameboost is filled separately by SetTableData or SetDownLoadData.
 * Most setters store a value and then invoke an EventVoid so listeners can react. Coin rewards
 * from word collections, daily gifts, daily missions, hidden stages and first theme clears all go
 * through Common.AddCoin. InGame holds the selected theme and level and writes clear and play
 * flags back into the shared save objects when a level ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameDataManager : Singleton<GameDataManager> {

    /// <summary>
    /// Keeps one collection per word type (answer, extra, event) and tracks whether any of them has
    /// reached its coin-reward threshold.
    /// </summary>
    public class Collect
    {
        /// <summary>
        /// Cached OR of IsReward over the three word types. Only SetReward recomputes it, so it
        /// reflects the state after the last load, word add or payout.
        /// </summary>
        public bool m_isReward { get; private set; }
        public EventVoid m_eventAnyReward = new EventVoid();
        public List<GameCollectData> m_listCollectData = new List<GameCollectData>();

        /// <summary>
        /// Clears the list first, so calling LoadData again rebuilds it rather than appending
        /// duplicates. Each table row is paired with a save record that is fetched or created by
        /// type. The word lists are then rebuilt from the saved levels, and the reward flag is
        /// recomputed from the loaded counts.
        /// </summary>
        public void LoadData()
        {
            m_listCollectData.Clear();
            for (int i = 0, iMax = Singleton<TableManager>.Instance.collect.m_arrayCollect.Length; i < iMax; ++i)
            {
                TableCollectData tableCollectData = Singleton<TableManager>.Instance.collect.m_arrayCollect[i];

                SaveCollectData saveCollectData = Singleton<SaveDataManager>.Instance.collect.GetOrNewCollectDataByType(tableCollectData.type);

                GameCollectData gameCollectData = new GameCollectData(tableCollectData, saveCollectData);
                m_listCollectData.Add(gameCollectData);
            }

            AddWordList();
            SetReward();
        }

        /// <summary>
        /// Merges the answer, event and extra words of every saved level into the matching
        /// collection's list, skipping words already present. Two levels that both hold the same
        /// answer word yield one entry. collectCount is not touched here; only AddCollectWord
        /// increments it.
        /// </summary>
        void AddWordList()
        {
            GameCollectData answerCollectData = GetCollectDataByType(WORD_TYPE.ANSWER);
            GameCollectData extraCollectData = GetCollectDataByType(WORD_TYPE.EXTRA);
            GameCollectData eventCollectData = GetCollectDataByType(WORD_TYPE.EVENT);

            for(int i = 0, iMax = Singleton<SaveDataManager>.Instance.theme.listLevelData.Count; i < iMax; ++i)
            {
                SaveLevelData saveLevelData = Singleton<SaveDataManager>.Instance.theme.listLevelData[i];
                for(int j = 0, jMax = saveLevelData.answer.Count; j < jMax; ++j)
                {
                    if(!answerCollectData.listWord.Contains(saveLevelData.answer[j]))
                        answerCollectData.listWord.Add(saveLevelData.answer[j]);
                }

                for(int j = 0, jMax = saveLevelData.events.Count; j < jMax; ++j)
                {
                    if(!eventCollectData.listWord.Contains(saveLevelData.events[j]))
                        eventCollectData.listWord.Add(saveLevelData.events[j]);
                }

                for(int j = 0, jMax = saveLevelData.extra.Count; j < jMax; ++j)
                {
                    if(!extraCollectData.listWord.Contains(saveLevelData.extra[j]))
                        extraCollectData.listWord.Add(saveLevelData.extra[j]);
                }
            }
        }

        /// <summary>
        /// A new word is appended, the saved collectCount goes up by one, and the reward flag and
        /// event are refreshed. A duplicate returns before any of this, so SetReward does not run.
        /// </summary>
        public void AddCollectWord(WORD_TYPE type, string word)
        {
            GameCollectData gameCollectData = GetCollectDataByType(type);
            // A word already collected in another level is neither added nor counted again.
            if(gameCollectData.listWord.Contains(word))
                return;

            gameCollectData.listWord.Add(word);
            ++gameCollectData.saveData.collectCount;
            SetReward();
        }

        /// <summary>
        /// Linear search that returns the first entry whose type matches, or null when no table row
        /// has that type.
        /// </summary>
        public GameCollectData GetCollectDataByType(WORD_TYPE type)
        {
            for(int i = 0, iMax = m_listCollectData.Count; i < iMax; ++i)
            {
                if(m_listCollectData[i].type == type)
                    return m_listCollectData[i];
            }

            return null;
        }

        /// <summary>
        /// The threshold is inclusive. With collectCount 10 and rewardCount 10 this returns true;
        /// with 9 it returns false.
        /// </summary>
        public bool IsReward(WORD_TYPE type)
        {
            GameCollectData gameCollectData = GetCollectDataByType(type);

            if(gameCollectData.saveData.collectCount >= gameCollectData.saveData.rewardCount)
                return true;
            
            return false;
        }

        /// <summary>
        /// Pays at most one reward per call. The threshold then rises by repeat, so the next payout
        /// needs that many more words. With collectCount 25, rewardCount 10 and repeat 10, a call
        /// pays and sets rewardCount to 20. IsReward is still true, so a second call pays again and
        /// sets it to 30. Returns false, with no coins and no event, while the count is below the
        /// threshold.
        /// </summary>
        public bool GerReward(WORD_TYPE type)
        {
            GameCollectData gameCollectData = GetCollectDataByType(type);

            if(gameCollectData.saveData.collectCount >= gameCollectData.saveData.rewardCount)
            {
                Singleton<GameDataManager>.Instance.common.AddCoin(gameCollectData.reward);
                gameCollectData.saveData.rewardCount += gameCollectData.repeat;
                SetReward();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The event fires on every call, even when m_isReward does not change.
        /// </summary>
        void SetReward()
        {
            m_isReward = IsReward(WORD_TYPE.ANSWER) || IsReward(WORD_TYPE.EVENT) || IsReward(WORD_TYPE.EXTRA);

            m_eventAnyReward.Invoke();
        }
    }

    /// <summary>
    /// Holds player-wide state: coins, the displayed coin value, language, audio toggles, the
    /// ad-removal flag, GPGS login and save state, and the date of the last daily refresh.
    /// Language, audio and ad removal are persisted through PlayerPrefs; coin and refresh time are
    /// read from SaveDataManager.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Kept apart from m_coin. AddCoin and SetCoin never change it; only AddUICoin and
        /// SetUICoin do, and each of those raises m_eventChangeUICoin.
        /// </summary>
        public int m_uicoin { get; private set; }

        /// <summary>
        /// Both the real and the displayed coin values start from the saved coin count. Missing
        /// PlayerPrefs entries fall back to the device-derived language, BGM on, SFX on and ads not
        /// removed. Each setter writes its value back to PlayerPrefs and fires its event.
        /// </summary>
        public void LoadData()
        {
            m_refreshTime = Singleton<SaveDataManager>.Instance.common.m_commonData.refreshTime;

            SetCoin(Singleton<SaveDataManager>.Instance.common.m_commonData.coin);
            SetUICoin(Singleton<SaveDataManager>.Instance.common.m_commonData.coin);

            // SetLanguage skips its work when the stored value equals the current m_language. On
            // the first load that current value is the enum's default, so in that case
            // TranslateManager is not told to load a language here.
            SetLanguage((SystemLanguage)PlayerPrefs.GetInt(KEY_GET_LANGUAGE, (int)GetDefaultLanguage()));
            SetBGM(PlayerPrefs.GetInt(KEY_GET_BGM_ON, 1) != 0);
            SetSFX(PlayerPrefs.GetInt(KEY_GET_SFX_ON, 1) != 0);

            SetRemoveAD(PlayerPrefs.GetInt(KEY_REMOVE_AD, 0) != 0);
        }

        /// <summary>
        /// Held only in memory; nothing here writes it to PlayerPrefs or save data.
        /// </summary>
        public void SetGPGSSaveState(GPGS_SAVE_STATE state)
        {
            m_gpgsSaveState = state;
            m_eventChangeGPGSSaveState.Invoke();
        }

        /// <summary>
        /// Stored as 1 or 0 under KEY_REMOVE_AD, matching how LoadData reads it back with a default
        /// of 0.
        /// </summary>
        public void SetRemoveAD(bool isRemove)
        {
            m_isRemoveAD = isRemove;
            PlayerPrefs.SetInt(KEY_REMOVE_AD, isRemove ? 1 : 0);
            m_eventRemoveAD.Invoke();
        }

        /// <summary>
        /// Updates only the in-memory flag and raises m_eventGPGSLogin; this method writes nothing
        /// to PlayerPrefs.
        /// </summary>
        public void SetLogin(bool isLogin)
        {
            m_isGPGSLogin = isLogin;
            m_eventGPGSLogin.Invoke();
        }

        /// <summary>
        /// Changes only the displayed value. A negative value lowers it, and there is no clamp at
        /// zero.
        /// </summary>
        public void AddUICoin(int value)
        {
            m_uicoin += value;
            m_eventChangeUICoin.Invoke();
        }

        public void SetUICoin(int value)
        {
            m_uicoin = value;
            m_eventChangeUICoin.Invoke();
        }

        /// <summary>
        /// Changes only the in-memory m_coin and raises m_eventChangeCoin. Negative values spend
        /// coins, and no lower bound is checked.
        /// </summary>
        public void AddCoin(int value)
        {
            m_coin += value;
            m_eventChangeCoin.Invoke();
        }

        public void SetCoin(int value)
        {
            m_coin = value;
            m_eventChangeCoin.Invoke();
        }

        /// <summary>
        /// The flag is stored before the PlayerPrefs write, so listeners of m_eventChangeBGM read
        /// the new value.
        /// </summary>
        public void SetBGM(bool isOn)
        {
            m_BGMonoff = isOn;
            PlayerPrefs.SetInt(KEY_GET_BGM_ON, m_BGMonoff ? 1 : 0);
            m_eventChangeBGM.Invoke();
        }

        public void SetSFX(bool isOn)
        {
            m_SFXonoff = isOn;
            PlayerPrefs.SetInt(KEY_GET_SFX_ON, m_SFXonoff ? 1 : 0);
            m_eventChangeSFX.Invoke();
        }

        /// <summary>
        /// The equality guard keeps an unchanged language from reloading translation data,
        /// rewriting PlayerPrefs or firing m_eventChangeLanguage.
        /// </summary>
        public void SetLanguage(SystemLanguage language)
        {
            if(m_language != language)
            {
                m_language = language; 
                Singleton<TranslateManager>.Instance.SetLanguageData(language);
                PlayerPrefs.SetInt(KEY_GET_LANGUAGE, (int)language);
                m_eventChangeLanguage.Invoke();
            }
        }

        public void ShowCoinScaleAnimation()
        {
            m_eventCoinScaleAnimation.Invoke();
        }

        public void ShowCoinParticle()
        {
            m_eventCoinParticle.Invoke();
        }

        /// <summary>
        /// Returns the device language when it is one of the thirteen listed cases, and English
        /// otherwise. A device set to Korean yields Korean, while a device set to a language not
        /// listed yields English.
        /// </summary>
        SystemLanguage GetDefaultLanguage()
        {
            switch(Application.systemLanguage)
            {
                case SystemLanguage.Indonesian:
                case SystemLanguage.Italian:
                case SystemLanguage.Japanese:
                case SystemLanguage.Korean:
                case SystemLanguage.Portuguese:
                case SystemLanguage.Russian:
                case SystemLanguage.Spanish:
                case SystemLanguage.Thai:
                case SystemLanguage.Vietnamese:
                case SystemLanguage.ChineseSimplified:
                case SystemLanguage.ChineseTraditional:
                case SystemLanguage.French:
                case SystemLanguage.German:
                    return Application.systemLanguage;
                default:
                    return SystemLanguage.English;
            }
        }

        /// <summary>
        /// When the calendar day has advanced, moves m_refreshTime to today's midnight first, so
        /// later calls on the same day do nothing. It then rerolls the daily gift and resets the
        /// daily missions.
        /// </summary>
        public void CheckRefreshDataByNewDay()
        {
            if(isNewDay())
            {
                m_refreshTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                
                Singleton<GameDataManager>.Instance.dailyGift.RefreshData();
                Singleton<GameDataManager>.Instance.dailyMission.RefreshData();
            }
        }

        /// <summary>
        /// Both values are midnight dates, so any later calendar day gives TotalDays of at least 1.
        /// For example, a refresh on day 3 checked at 09:00 on day 4 gives 1 (true). Checks on the
        /// same day give 0, and a clock set back gives a negative value; both return false.
        /// </summary>
        bool isNewDay()
        {
            DateTime nowDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            return (nowDate - m_refreshTime).TotalDays > 0;
        }

        /// <summary>
        /// PlayerPrefs keys; LoadData and the matching setters must use the same strings, or saved
        /// settings are not found.
        /// </summary>
        public const string KEY_GET_BGM_ON = "KEY_GET_BGM_ON";
        public const string KEY_GET_SFX_ON = "KEY_GET_SFX_ON";
        public const string KEY_GPGS_LOGIN = "KEY_GPGS_LOGIN";
        public const string KEY_REMOVE_AD = "KEY_REMOVE_AD";

        //총 코인
        public int m_coin { get; private set; }

        /// <summary>
        /// Each event is raised by its matching setter after the new value is stored.
        /// </summary>
        public EventVoid m_eventChangeUICoin = new EventVoid();

        public EventVoid m_eventChangeCoin = new EventVoid();

        public EventVoid m_eventChangeLanguage = new EventVoid();

        public EventVoid m_eventChangeSFX = new EventVoid();
        public EventVoid m_eventChangeBGM = new EventVoid();

        /// <summary>
        /// These two events carry no state; only ShowCoinScaleAnimation and ShowCoinParticle raise
        /// them.
        /// </summary>
        public EventVoid m_eventCoinScaleAnimation = new EventVoid();
        public EventVoid m_eventCoinParticle = new EventVoid();

        public EventVoid m_eventGPGSLogin = new EventVoid();

        public EventVoid m_eventRemoveAD = new EventVoid();
        
        public EventVoid m_eventChangeGPGSSaveState = new EventVoid();


        /// <summary>
        /// PlayerPrefs key for the language, stored as the SystemLanguage integer value.
        /// </summary>
        readonly string KEY_GET_LANGUAGE = "KEY_GET_LANGUAGE";

        //언어
        public SystemLanguage m_language { get; private set; }
        
        //광고 제거 여부
        public bool m_isRemoveAD { get; private set; }

        //SFX 켜짐 여부
        public bool m_SFXonoff { get; private set; }

        //BGM 켜짐 여부
        public bool m_BGMonoff { get; private set; }

        //구글 플레이 로그인 여부
        public bool m_isGPGSLogin { get; private set; }

        

        /// <summary>
        /// Midnight of the day the daily data was last refreshed. LoadData reads it from save data,
        /// and CheckRefreshDataByNewDay advances it.
        /// </summary>
        public DateTime m_refreshTime { get; private set; }

        //구글 플레이 셀프 백업 상태 
        public GPGS_SAVE_STATE m_gpgsSaveState { get; private set; }
    }

    [DataNode]
    public GameDataManager.Collect collect { get; private set; }
    [DataNode]
    public GameDataManager.Common common { get; private set; }
    [DataNode]
    public GameDataManager.DailyGift dailyGift { get; private set; }
    [DataNode]
    public GameDataManager.DailyMission dailyMission { get; private set; }
    [DataNode]
    public GameDataManager.GameBoostInfoData gameboost { get; private set; }

    /// <summary>
    /// common loads first, so the language it applies to TranslateManager is already active when
    /// shop builds its translated "Buy" label. ingame and gameboost are not loaded here.
    /// </summary>
    public void LoadData()
    {
        common.LoadData();
        theme.LoadData();

        collect.LoadData();

        shop.LoadData();

        dailyMission.LoadData();

        hiddenStage.LoadData();

        dailyGift.LoadData();

        tutorial.LoadData();
    }
    
    [DataNode]
    public GameDataManager.HiddenStage hiddenStage { get; private set; }
    [DataNode]
    public GameDataManager.InGame ingame { get; private set; }
    [DataNode]
    public GameDataManager.Shop shop { get; private set; }
    [DataNode]
    public GameDataManager.Theme theme { get; private set; }
    [DataNode]
    public GameDataManager.Tutorial tutorial { get; private set; }
    public GameDataManager() {}

    /// <summary>
    /// Wraps the saved daily gift record, picks a weighted random coin amount each new day and pays
    /// it out on request.
    /// </summary>
    public class DailyGift
    {
        public GameDailyGiftData m_dailyGiftData;

        /// <summary>
        /// Creates a fresh game wrapper and attaches the saved gift record to it.
        /// </summary>
        public void LoadData()
        {
            m_dailyGiftData = new GameDailyGiftData();
            m_dailyGiftData.saveData = Singleton<SaveDataManager>.Instance.dailyGift.m_saveDailyGiftData;
        }

        /// <summary>
        /// Weighted pick over table rows. rand is drawn from 0 to 99, and each row's rate is
        /// subtracted until a row's rate exceeds what remains. With rates 50, 30 and 20 and rand
        /// 65, the first row fails (50 is not above 65) and leaves 15, so the second row (30 above
        /// 15) is chosen. If the rates sum to less than 100 and rand falls past them, no row
        /// matches and the gift data stays as it was.
        /// </summary>
        public void RefreshData()
        {
            int rand = UnityEngine.Random.Range(0, 100);
            for(int i = 0, iMax = Singleton<TableManager>.Instance.dailyGift.m_arrayDailyGift.Length; i < iMax; ++i)
            {
                if(Singleton<TableManager>.Instance.dailyGift.m_arrayDailyGift[i].rate > rand)
                {
                    m_dailyGiftData.RefreshData(Singleton<TableManager>.Instance.dailyGift.m_arrayDailyGift[i].coins);
                    break;
                }

                rand -= Singleton<TableManager>.Instance.dailyGift.m_arrayDailyGift[i].rate;
            }
        }

        /// <summary>
        /// Calls SetReward(false) on the gift data, then credits the saved reward amount. No state
        /// is checked before paying.
        /// </summary>
        public void GetReward()
        {
            m_dailyGiftData.SetReward(false);
            Singleton<GameDataManager>.Instance.common.AddCoin(m_dailyGiftData.saveData.reward);
        }
    }

    /// <summary>
    /// Pairs table missions with save records, tracks which mission is selected and whether any
    /// mission is still open.
    /// </summary>
    public class DailyMission
    {
        /// <summary>
        /// True while at least one mission is not cleared; SetDailyMissionEnable recomputes it.
        /// </summary>
        public bool m_isEnableDailyMission { get; private set; }
        public EventVoid m_eventIsEnableDailyMission = new EventVoid();
        public int m_selectDailyMissionIndex { get; private set; }

        public List<GameDailyMissionData> m_listDailyMissionData = new List<GameDailyMissionData>();

        /// <summary>
        /// Stops at the first uncleared mission. An empty list or an all-cleared list leaves the
        /// flag false. The event fires on every call.
        /// </summary>
        public void SetDailyMissionEnable()
        {
            m_isEnableDailyMission = false;
            for(int i = 0, iMax = m_listDailyMissionData.Count; i < iMax; ++i)
            {
                if(m_listDailyMissionData[i].saveData.isClear == false)
                {
                    m_isEnableDailyMission = true;
                    break;
                }
            }

            m_eventIsEnableDailyMission.Invoke();
        }

        /// <summary>
        /// Clears and rebuilds the list in table order, fetching or creating each save record by
        /// the mission's index. It then recomputes the enable flag.
        /// </summary>
        public void LoadData()
        {
            m_listDailyMissionData.Clear();
            for (int i = 0, iMax = Singleton<TableManager>.Instance.dailyMission.m_arrayDailyMission.Length; i < iMax; ++i)
            {
                TableDailyMissionData tableDailyMissionData = Singleton<TableManager>.Instance.dailyMission.m_arrayDailyMission[i];

                SaveDailyMissionData saveDailyMissionData = Singleton<SaveDataManager>.Instance.dailyMission.GetOrNewDailyMissionDataByIndex(tableDailyMissionData.index);

                GameDailyMissionData gameDailyMissionData = new GameDailyMissionData(tableDailyMissionData, saveDailyMissionData);

                m_listDailyMissionData.Add(gameDailyMissionData);
            }

            SetDailyMissionEnable();
        }

        /// <summary>
        /// Matches on the mission's own index field, not its list position, and returns null when
        /// none matches.
        /// </summary>
        public GameDailyMissionData GetDailyMissionDataByIndex(int index)
        {
            for(int i = 0, iMax = m_listDailyMissionData.Count; i < iMax; ++i)
            {
                if(m_listDailyMissionData[i].index == index)
                    return m_listDailyMissionData[i];
            }

            return null;
        }

        public GameDailyMissionData GetCurrentDailyMissionData()
        {
            return GetDailyMissionDataByIndex(m_selectDailyMissionIndex);
        }

        /// <summary>
        /// Not validated. An index with no mission makes GetCurrentDailyMissionData return null.
        /// </summary>
        public void SetSelectDailyMissioinIndex(int dailyMissionIndex)
        {
            m_selectDailyMissionIndex = dailyMissionIndex;
        }

        /// <summary>
        /// Resets each mission's save record through its own RefreshData, then recomputes the
        /// enable flag and fires the event. CheckRefreshDataByNewDay calls it once per new day.
        /// </summary>
        public void RefreshData()
        {
            for(int i = 0, iMax = m_listDailyMissionData.Count; i < iMax; ++i)
            {
                m_listDailyMissionData[i].saveData.RefreshData();
            }
            SetDailyMissionEnable();
        }

        /// <summary>
        /// Acts on whichever mission index was last passed to SetSelectDailyMissioinIndex. It marks
        /// that mission cleared, pays its reward and refreshes the enable flag.
        /// </summary>
        public void ClearLevel()
        {
            GameDailyMissionData gameDailyMissionData = GetCurrentDailyMissionData();

            gameDailyMissionData.saveData.isClear = true;

            Singleton<GameDataManager>.Instance.common.AddCoin(gameDailyMissionData.reward);

            SetDailyMissionEnable();
        }
    }

    /// <summary>
    /// Builds in-house ad entries from the gameBoost table, with images taken either from bundled
    /// Resources or from downloaded bytes stored in save data.
    /// </summary>
    public class GameBoostInfoData
    {
        public GameBoostData gameboostData;

        /// <summary>
        /// Uses the bundled image for each entry: the file name from the URL without its extension,
        /// under Resources "InHouse/". A URL ending in "a/b/banner.png" loads "InHouse/banner".
        /// </summary>
        public void SetTableData()
        {
            TableGameBoost tableGameboost = Singleton<TableManager>.Instance.gameBoost.m_gameBoost;
            gameboostData = new GameBoostData();

            gameboostData.adshowplaycount = tableGameboost.adshowplaycount;
            gameboostData.mediationArray = tableGameboost.mediationArray;
            gameboostData.videomediArray = tableGameboost.videomediArray;

            gameboostData.androad = new GameBoostInHouseData[tableGameboost.androad.Length];
            for(int i = 0, iMax = gameboostData.androad.Length; i < iMax; ++i)
            {
                gameboostData.androad[i] = new GameBoostInHouseData();
                gameboostData.androad[i].adlink = tableGameboost.androad[i].adlink;
                Texture2D tex = Resources.Load<Texture2D>(string.Format("InHouse/{0}", GetDefaultImageName(tableGameboost.androad[i].adimgurl)));
                // The sprite covers the whole texture, with its pivot at the centre.
                gameboostData.androad[i].adimgSprite = Sprite.Create(tex, new Rect(Vector2.zero, new Vector2(tex.width,tex.height)), new Vector2(0.5f,0.5f));
            }
        }

        /// <summary>
        /// Same construction as SetTableData, but each texture is decoded from bytes saved under
        /// the URL's file name, including its extension.
        /// </summary>
        public void SetDownLoadData()
        {
            TableGameBoost tableGameboost = Singleton<TableManager>.Instance.gameBoost.m_gameBoost;
            gameboostData = new GameBoostData();

            gameboostData.adshowplaycount = tableGameboost.adshowplaycount;
            gameboostData.mediationArray = tableGameboost.mediationArray;
            gameboostData.videomediArray = tableGameboost.videomediArray;

            gameboostData.androad = new GameBoostInHouseData[tableGameboost.androad.Length];
            for(int i = 0, iMax = gameboostData.androad.Length; i < iMax; ++i)
            {
                gameboostData.androad[i] = new GameBoostInHouseData();
                gameboostData.androad[i].adlink = tableGameboost.androad[i].adlink;
                Texture2D tex = GetTextureByURL(tableGameboost.androad[i].adimgurl);
                gameboostData.androad[i].adimgSprite = Sprite.Create(tex, new Rect(Vector2.zero, new Vector2(tex.width,tex.height)), new Vector2(0.5f,0.5f));
            }
        }

        /// <summary>
        /// Looks up saved image bytes by file name only, so two URLs that end in the same file name
        /// share one image.
        /// </summary>
        Texture2D GetTextureByURL(string url)
        {
            string fileName = GetImageName(url);
            SaveGameBoostImageData imageData = Singleton<SaveDataManager>.Instance.gameBoost.GetImageDataByFileName(fileName);
            return GetTextureByByte(imageData.byteTexture);
        }

        /// <summary>
        /// The 10x10 size is only a starting size; Texture2D.LoadImage replaces the size with that
        /// of the decoded image.
        /// </summary>
        Texture2D GetTextureByByte(byte[] byteTexture)
        {
            Texture2D tex = new Texture2D(10, 10);
            tex.LoadImage(byteTexture);
            return tex;
        }

        /// <summary>
        /// Takes the last '/' segment and cuts it at the first '.'. "a/b/banner.png" gives
        /// "banner", and "a/b/x.y.png" gives "x".
        /// </summary>
        string GetDefaultImageName(string linkURL)
        {
            string[] split = linkURL.Split('/');
            string str = split[split.Length - 1];
            return str.Split('.')[0];
        }

        /// <summary>
        /// Keeps the extension: "a/b/banner.png" gives "banner.png". A URL without '/' is returned
        /// whole.
        /// </summary>
        string GetImageName(string linkURL)
        {
            string[] split = linkURL.Split('/');
            return split[split.Length - 1];
        }

        /// <summary>
        /// The integer Random.Range excludes its upper bound, so the result is an index from 0 to
        /// Length-1.
        /// </summary>
        public GameBoostInHouseData GetRandomInhouseData()
        {
            return gameboostData.androad[UnityEngine.Random.Range(0, gameboostData.androad.Length)];
        }
    }
    
    /// <summary>
    /// Holds counts of items picked up in a hidden stage and converts them to coins when the stage
    /// is cleared.
    /// </summary>
    public class HiddenStage
    {
        public EventVoid m_eventChangeHiddenItemCount = new EventVoid();
        
        public GameHiddenStageItemData[] m_arrayHiddenStageItem;

        /// <summary>
        /// Builds one game item per table row, in table order; the array is replaced on each call.
        /// </summary>
        public void LoadData()
        {
            m_arrayHiddenStageItem = new GameHiddenStageItemData[Singleton<TableManager>.Instance.hiddenStage.m_arrayHiddenStageItem.Length];
            for (int i = 0, iMax = Singleton<TableManager>.Instance.hiddenStage.m_arrayHiddenStageItem.Length; i < iMax; ++i)
            {
                m_arrayHiddenStageItem[i] = new GameHiddenStageItemData(Singleton<TableManager>.Instance.hiddenStage.m_arrayHiddenStageItem[i]);
            }
        }

        public GameHiddenStageItemData GetHiddenItemDataByIndex(int index)
        {
            for(int i = 0, iMax = m_arrayHiddenStageItem.Length; i < iMax; ++i)
            {
                if(m_arrayHiddenStageItem[i].index == index)
                    return m_arrayHiddenStageItem[i];
            }

            return null;
        }

        /// <summary>
        /// An unknown index changes nothing, but the count-changed event is still raised. count
        /// defaults to 1.
        /// </summary>
        public void AddItem(int index,int count = 1)
        {
            GameHiddenStageItemData gameHiddenStageItemData = GetHiddenItemDataByIndex(index);
            if(gameHiddenStageItemData != null)
            {
                gameHiddenStageItemData.getCount += count;
            }

            m_eventChangeHiddenItemCount.Invoke();
        }

        /// <summary>
        /// Pays the sum of getCount times reward_coin over all items. For example, 3 items worth 5
        /// and 2 worth 10 pay 35. Counts are not reset here; ResetGetCount does that.
        /// </summary>
        public void ClearHiddenStage()
        {
            int value = 0;
            for(int i = 0, iMax = m_arrayHiddenStageItem.Length; i < iMax; ++i)
            {
                value += m_arrayHiddenStageItem[i].getCount * m_arrayHiddenStageItem[i].reward_coin;
            }

            Singleton<GameDataManager>.Instance.common.AddCoin(value);
        }

        public void ResetGetCount()
        {
            for(int i = 0, iMax = m_arrayHiddenStageItem.Length; i < iMax; ++i)
            {
                m_arrayHiddenStageItem[i].getCount = 0;
            }
        }

        
    }

    /// <summary>
    /// Holds the current play session: the selected theme and level, the game type and state,
    /// animation and effect flags, and the end result of the last cleared level.
    /// </summary>
    public class InGame
    {
        public bool m_isPlayingStarCoinEffect { get; private set; }
        public bool m_isPlayingExclamationEffect { get; private set; }
        public bool m_isPlayHintAnimation { get; private set; }
        public bool m_isPlayWaitAnimation { get; private set; }

        public EventVoid m_eventChangeSelectLevel = new EventVoid();

        public int selectLevelIndex { get; private set; }
        public int selectThemeIndex { get; private set; }

        public EventVoid m_eventChangeHintAnimationState = new EventVoid();
        public EventVoid m_eventChangeFingerAnimationState = new EventVoid();


        public GAME_TYPE m_gameType { get; private set; }
        public GAME_STATE m_gameState { get; private set; }
        public EventVoid m_eventChangeGameType = new EventVoid();
        public EventVoid m_eventChangeGameState = new EventVoid();

        public END_GAME_TYPE m_gameEndType { get; private set;  }

        /// <summary>
        /// Fires m_eventChangeGameType on every call, even when the type does not change.
        /// </summary>
        public void SetGameType(GAME_TYPE type)
        {
            m_gameType = type;
            m_eventChangeGameType.Invoke();
        }

        public void SetGameState(GAME_STATE state)
        {
            m_gameState = state;
            m_eventChangeGameState.Invoke();
        }

        public void SetGameEndType(END_GAME_TYPE type)
        {
            m_gameEndType = type;
        }

        public void SetPlayStarCoinState(bool isPlaying)
        {
            m_isPlayingStarCoinEffect = isPlaying;
        }

        public void SetPlayExclamationState(bool isPlaying)
        {
            m_isPlayingExclamationEffect = isPlaying;
        }

        /// <summary>
        /// The event fires only on an actual change, so repeated calls with the same value are
        /// silent.
        /// </summary>
        public void SetPlayHintAnimation(bool isPlay)
        {
            if(m_isPlayHintAnimation == isPlay)
                return;

            m_isPlayHintAnimation = isPlay;
            m_eventChangeHintAnimationState.Invoke();
        }

        /// <summary>
        /// The finger animation state is stored in m_isPlayWaitAnimation, and the change raises
        /// m_eventChangeFingerAnimationState.
        /// </summary>
        public void SetPlayFingerAnimation(bool isPlay)
        {
            if(m_isPlayWaitAnimation == isPlay)
                return;

            m_isPlayWaitAnimation = isPlay;
            m_eventChangeFingerAnimationState.Invoke();
        }

        /// <summary>
        /// Changing theme always resets the selection to level 1, which also raises
        /// m_eventChangeSelectLevel.
        /// </summary>
        public void SetSelectThemeIndex(int themeIndex)
        {
            selectThemeIndex = themeIndex;
            SetSelectLevelIndex(1);
        }

        public void SetSelectLevelIndex(int levelIndex)
        {
            selectLevelIndex = levelIndex;
            m_eventChangeSelectLevel.Invoke();
        }

        public GameThemeData GetCurrentThemeData()
        {
            return Singleton<GameDataManager>.Instance.theme.GetThemeDataByIndex(selectThemeIndex);
        }

        /// <summary>
        /// Returns null when the selected theme index matches no theme.
        /// </summary>
        public GameLevelData GetCurrentLevelData()
        {
            GameThemeData gameThemeData = Singleton<GameDataManager>.Instance.theme.GetThemeDataByIndex(selectThemeIndex);
            if(gameThemeData == null)
                return null;
            return gameThemeData.GetLevelDataByIndex(selectLevelIndex);
        }

        /// <summary>
        /// Returns the current theme's hiddenLevel, or null when no theme is selected.
        /// </summary>
        public GameLevelData GetEventLevelData()
        {
            GameThemeData gameThemeData = GetCurrentThemeData();
            if(gameThemeData == null)
                return null;
            return gameThemeData.hiddenLevel;
        }

        /// <summary>
        /// Predicts the outcome that ClearLevel would report, using the same branch order but
        /// writing nothing. A next level in the theme decides by the level's isClear. Otherwise a
        /// next theme decides by the theme's isClear. Otherwise the result is ALL_THEME_CLEAR.
        /// </summary>
        public END_GAME_TYPE GetNormalEndType()
        {
            GameThemeData gameThemeData = GetCurrentThemeData();

            GameLevelData gameLevelData = GetCurrentLevelData();

            

            if(IsEnableNextLevel())
            {
                if(gameLevelData.saveData.isClear)
                {
                    return END_GAME_TYPE.LEVEL_CLEAR_ALREADY;
                }
                else
                {
                    //다음 레벨로 넘어감 O
                    return END_GAME_TYPE.LEVEL_CLEAR_FIRST;
                }
            } 
            else
            {
                //테마에 다음 레벨이 없는 경우 (테마 클리어시)
                if(IsEnableNextTheme())
                {
                    if(gameThemeData.saveData.isClear)
                    {
                        return END_GAME_TYPE.THEME_CLREAR_ALREADY;
                        
                        
                    }
                    else
                    {
                        //보상을 받은 적이 없음. -> 테마 클리어
                        return END_GAME_TYPE.THEME_CLREAR_FIRST;
                        
                    }
                }
                else
                {
                    //모든 테마가 클리어되었을 경우
                    return END_GAME_TYPE.ALL_THEME_CLEAR;
                }
            }

            
        }

        /// <summary>
        /// Decides the end result as GetNormalEndType does and also applies it to save data. A
        /// first level clear marks that level and sets selectLevelIndex + 1 to playing. A first
        /// theme clear marks the level and theme, reports the achievement, adds 50 coins, opens the
        /// next theme and sets its level 1 playing if it is not yet cleared. The "already" results
        /// change no save flags.
        /// </summary>
        public END_GAME_TYPE ClearLevel()
        {
            // Runs before any branch, so replays of cleared levels also count toward the
            // stage-clear ad condition.
            AdManager.Instance.AddConditionAd_StageClear();
            GameThemeData gameThemeData = GetCurrentThemeData();

            GameLevelData gameLevelData = GetCurrentLevelData();

            if(IsEnableNextLevel())
            {
                if(gameLevelData.saveData.isClear)
                {
                    SetGameEndType(END_GAME_TYPE.LEVEL_CLEAR_ALREADY);
                    return END_GAME_TYPE.LEVEL_CLEAR_ALREADY;
                }
                else
                {
                    //다음 레벨로 넘어감 O
                    gameLevelData.saveData.isClear = true;

                    gameLevelData.saveData.isPlay = false;

                    // The next level is looked up by selectLevelIndex + 1, the levelIndex that
                    // SetNextLevel will select.
                    GameLevelData gameNextLevelData = gameThemeData.GetLevelDataByIndex(selectLevelIndex + 1);
                    gameNextLevelData.saveData.isPlay = true;

                    SetGameEndType(END_GAME_TYPE.LEVEL_CLEAR_FIRST);
                    return END_GAME_TYPE.LEVEL_CLEAR_FIRST;
                }
            } 
            else
            {
                //테마에 다음 레벨이 없는 경우 (테마 클리어시)
                if(IsEnableNextTheme())
                {
                    if(gameThemeData.saveData.isClear)
                    {
                        SetGameEndType(END_GAME_TYPE.THEME_CLREAR_ALREADY);
                        return END_GAME_TYPE.THEME_CLREAR_ALREADY;
                        
                        
                    }
                    else
                    {
                        //보상을 받은 적이 없음. -> 테마 클리어

                        //마지막 레벨 클리어 O
                        gameLevelData.saveData.isPlay = false;
                        gameLevelData.saveData.isClear = true;
                        //테마 클리어 O
                        gameThemeData.saveData.isClear = true;
                        GPGSManager.Instance.ClearThemeAchievement(gameThemeData.index);
                        // A fixed bonus of 50 coins, paid only on a theme's first clear, when a
                        // further theme exists.
                        Singleton<GameDataManager>.Instance.common.AddCoin(50);

                        //다음 테마 오픈
                        GameThemeData gameNextTheme = Singleton<GameDataManager>.Instance.theme.GetThemeDataByIndex(selectThemeIndex + 1);
                        gameNextTheme.saveData.isOpen = true;

                        //다음 테마 첫 레벨 플레이가 아직 안했으면 플레이하게 세팅
                        GameLevelData nextThemeFirstLevelData = gameNextTheme.GetLevelDataByIndex(1);
                        // A first level that was already cleared is not put back into the playing
                        // state.
                        if(nextThemeFirstLevelData.saveData.isClear == false)
                            nextThemeFirstLevelData.saveData.isPlay = true;

                        SetGameEndType(END_GAME_TYPE.THEME_CLREAR_FIRST);
                        return END_GAME_TYPE.THEME_CLREAR_FIRST;
                        
                    }
                }
                else
                {
                    //모든 테마가 클리어되었을 경우
                    gameLevelData.saveData.isPlay = false;
                    gameLevelData.saveData.isClear = true;

                    gameThemeData.saveData.isClear = true;
                    

                    GPGSManager.Instance.ClearThemeAchievement(gameThemeData.index);
                    
                    SetGameEndType(END_GAME_TYPE.ALL_THEME_CLEAR);
                    return END_GAME_TYPE.ALL_THEME_CLEAR;
                }
            }
        }
            
        /// <summary>
        /// Compares against the levelIndex of the last entry in listLevel, so it assumes levels are
        /// stored in ascending order. With a last levelIndex of 10, selecting 9 returns true and
        /// selecting 10 returns false.
        /// </summary>
        public bool IsEnableNextLevel()
        {
            GameThemeData gameThemeData = GetCurrentThemeData();

            if(gameThemeData.listLevel[gameThemeData.listLevel.Count - 1].levelIndex <= selectLevelIndex)
                return false;

            return true;
        }

        /// <summary>
        /// Advances only when a later level exists; otherwise it returns false and the selection is
        /// unchanged.
        /// </summary>
        public bool SetNextLevel()
        {
            if(IsEnableNextLevel() == false)
                return false;

            SetSelectLevelIndex(selectLevelIndex + 1);
            return true;
        }

        /// <summary>
        /// Compares against the index of the last theme in listThemeData, which follows table
        /// order.
        /// </summary>
        public bool IsEnableNextTheme()
        {
            if(Singleton<GameDataManager>.Instance.theme.listThemeData[Singleton<GameDataManager>.Instance.theme.listThemeData.Count - 1].index <= selectThemeIndex)
                return false;

            return true;
        }
        /// <summary>
        /// True only when the current theme has a hidden level that is not yet cleared.
        /// </summary>
        public bool IsEnableEventLevel()
        {
            GameThemeData gameThemeData = GetCurrentThemeData();
            if(gameThemeData.hiddenLevel == null)
                return false;

            if(gameThemeData.hiddenLevel.saveData.isClear == true)
                return false;

            return true;
        }

        public void SetEventLevel()
        {
            // 100 is the same levelIndex that Theme.SetLevelData gives a theme's bonus level.
            SetSelectLevelIndex(100);
        }

        /// <summary>
        /// SetSelectThemeIndex already selects level 1 and fires m_eventChangeSelectLevel. The next
        /// line then selects the first listed level and fires the event a second time.
        /// </summary>
        public bool SetNextTheme()
        {
            if(Singleton<GameDataManager>.Instance.theme.listThemeData[Singleton<GameDataManager>.Instance.theme.listThemeData.Count - 1].index <= selectThemeIndex)
                return false;

            SetSelectThemeIndex(selectThemeIndex + 1);
            GameThemeData gameThemeData = Singleton<GameDataManager>.Instance.theme.GetThemeDataByIndex(selectThemeIndex);
            SetSelectLevelIndex(gameThemeData.listLevel[0].levelIndex);

            return true;
        }

        /// <summary>
        /// Deduplicates twice. The word is stored once per level, and the collection counts it only
        /// if no level had it before. A word new to this level but already found elsewhere is saved
        /// in the level yet not counted.
        /// </summary>
        public void AnswerWord(string word)
        {
            GameLevelData gameLevelData = GetCurrentLevelData();
            if(gameLevelData.saveData.answer.Contains(word) == false)
            {
                gameLevelData.saveData.answer.Add(word);
                Singleton<GameDataManager>.Instance.collect.AddCollectWord(WORD_TYPE.ANSWER, word);
            }
        }

        /// <summary>
        /// Same two-step deduplication as AnswerWord, applied to the level's extra list and the
        /// EXTRA collection.
        /// </summary>
        public void ExtraWord(string word)
        {
            GameLevelData gameLevelData = GetCurrentLevelData();
            if(gameLevelData.saveData.extra.Contains(word) == false)
            {
                gameLevelData.saveData.extra.Add(word);
                Singleton<GameDataManager>.Instance.collect.AddCollectWord(WORD_TYPE.EXTRA, word);
            }
        }

        /// <summary>
        /// Same two-step deduplication as AnswerWord, applied to the level's events list and the
        /// EVENT collection.
        /// </summary>
        public void EventWord(string word)
        {
            GameLevelData gameLevelData = GetCurrentLevelData();
            if(gameLevelData.saveData.events.Contains(word) == false)
            {
                gameLevelData.saveData.events.Add(word);
                Singleton<GameDataManager>.Instance.collect.AddCollectWord(WORD_TYPE.EVENT, word);
            }
        }
    }

    /// <summary>
    /// Holds the shop items and the item most recently chosen for purchase.
    /// </summary>
    public class Shop
    {
        public EventVoid m_eventBuyItem = new EventVoid();
        public GameShopData[] m_arrayShopData;
        public GameShopData m_currentShopData;
        
        /// <summary>
        /// Allocates one slot more than the table has. That slot becomes a SHOW_AD item whose index
        /// is one past the last table row's index, so rows indexed 1 to 5 give it 6. Its "Buy"
        /// label is translated at load time, in the language active at that moment.
        /// </summary>
        public void LoadData()
        {
            m_arrayShopData = new GameShopData[Singleton<TableManager>.Instance.shop.m_arrayShopData.Length + 1];
            for (int i = 0, iMax = Singleton<TableManager>.Instance.shop.m_arrayShopData.Length; i < iMax; ++i)
            {
                m_arrayShopData[i] = new GameShopData(Singleton<TableManager>.Instance.shop.m_arrayShopData[i]);
            }

            m_arrayShopData[m_arrayShopData.Length - 1] = new GameShopData(Singleton<TableManager>.Instance.shop.m_arrayShopData[Singleton<TableManager>.Instance.shop.m_arrayShopData.Length - 1].index + 1, SHOP_TYPE.SHOW_AD, 20, 0, string.Empty, Singleton<TranslateManager>.Instance.GetTranslateText("Buy"));
        }

        /// <summary>
        /// Treats SHOP_TYPE as bit flags: an item matches if it shares any bit with type. Passing a
        /// combined value returns items of any of those types. Returns an empty list, not null,
        /// when nothing matches.
        /// </summary>
        public List<GameShopData> GetShopDataByType(SHOP_TYPE type)
        {
            List<GameShopData> result = new List<GameShopData>();

            for(int i = 0, iMax = m_arrayShopData.Length; i < iMax; ++i)
            {
                if((m_arrayShopData[i].type & type) != 0)
                    result.Add(m_arrayShopData[i]);
            }

            return result;
        }

        /// <summary>
        /// Returns the first item whose id equals the given id, or null when none does.
        /// </summary>
        public GameShopData GetShopDataByInAppID(string id)
        {
            for(int i = 0, iMax = m_arrayShopData.Length; i < iMax; ++i)
            {
                if(m_arrayShopData[i].id == id)
                    return m_arrayShopData[i];
            }

            return null;
        }

        /// <summary>
        /// Records the chosen item and raises m_eventBuyItem; it does not change coins or save data
        /// itself.
        /// </summary>
        public void BuyShopItem(GameShopData shopData)
        {
            m_currentShopData = shopData;

            m_eventBuyItem.Invoke();
        }
    }

    /// <summary>
    /// Holds every theme with its levels and answers progress queries over them in table order.
    /// </summary>
    public class Theme
    {
        public List<GameThemeData> listThemeData = new List<GameThemeData>();


        /// <summary>
        /// Because the list was just cleared, GetThemeDataByIndex finds only themes added earlier
        /// in this pass, so each table row normally gets a new object. After the loop, theme 1 is
        /// forced open and its level 1 set to playing if it was not open yet. That makes a first
        /// launch start there.
        /// </summary>
        public void LoadData()
        {
            listThemeData.Clear();

            TableThemeData[] arrayTableThemeData = Singleton<TableManager>.Instance.theme.m_arrayThemeData;

            for(int i = 0, iMax = arrayTableThemeData.Length; i < iMax; ++i)
            {
                TableThemeData tableThemeData = arrayTableThemeData[i];
                SaveThemeData saveThemeData = Singleton<SaveDataManager>.Instance.theme.GetThemeDataByIndex(tableThemeData.index);

                GameThemeData gameThemeData = GetThemeDataByIndex(tableThemeData.index);
                if(gameThemeData == null)
                    gameThemeData = new GameThemeData(tableThemeData.index);

                gameThemeData.SetData(tableThemeData, saveThemeData);
                gameThemeData.SetLevelData(tableThemeData);

                listThemeData.Add(gameThemeData);
            }

            GameThemeData gameThemeData1 = GetThemeDataByIndex(1);
            if(gameThemeData1.saveData.isOpen == false)
            {
                gameThemeData1.saveData.isOpen = true;
                gameThemeData1.GetLevelDataByIndex(1).saveData.isPlay = true;
            }
        }

        /// <summary>
        /// Creates levels 1 to tableThemeData.level. When bonuslevel is above zero, the last slot
        /// gets levelIndex 100 instead. A level count of 5 with a bonus gives 1, 2, 3, 4 and 100.
        /// </summary>
        void SetLevelData(TableThemeData tableThemeData, GameThemeData gameThemeData)
        {
            gameThemeData.listLevel.Clear();

            bool isHide = (tableThemeData.bonuslevel > 0);

            for(int i = 1, iMax = tableThemeData.level; i <= iMax; ++i)
            {
                int levelIndex = (isHide && i == iMax) ? 100 : i;
                GameLevelData gameLevelData = new GameLevelData(tableThemeData.index, levelIndex);
                gameLevelData.saveData = Singleton<SaveDataManager>.Instance.theme.GetLevelDataByIndex(tableThemeData.index, levelIndex);
                gameThemeData.listLevel.Add(gameLevelData);
            }
        }

        

        /// <summary>
        /// Linear search by theme index; returns null when none matches.
        /// </summary>
        public GameThemeData GetThemeDataByIndex(int themeIndex)
        {
            for(int i = 0, iMax = listThemeData.Count; i < iMax; ++i)
            {
                if(listThemeData[i].index == themeIndex)
                    return listThemeData[i];
            }

            return null;
        }

        public GameLevelData GetEventLevelData(int themeIndex)
        {
            GameThemeData gameThemeData = GetThemeDataByIndex(themeIndex);
            if(gameThemeData == null)
                return null;
            return gameThemeData.hiddenLevel;
        }

        /// <summary>
        /// Returns the index of the first uncleared theme in list order, or 1 when every theme is
        /// cleared or the list is empty.
        /// </summary>
        public int GetProgressThemeIndex()
        {
            for(int i = 0, iMax = listThemeData.Count; i < iMax; ++i)
            {
                if(listThemeData[i].saveData.isClear == false)
                {
                    return listThemeData[i].index;
                }
            }

            return 1;
        }

        /// <summary>
        /// Returns the playing level of the first uncleared theme. When all themes are cleared, it
        /// returns the last level of the last theme.
        /// </summary>
        public GameLevelData GetProgressLevelData()
        {
            for(int i = 0, iMax = listThemeData.Count; i < iMax; ++i)
            {
                if(listThemeData[i].saveData.isClear == false)
                {
                    return listThemeData[i].GetPlayLevel();
                }
            }

            return listThemeData[listThemeData.Count - 1].listLevel[listThemeData[listThemeData.Count - 1].listLevel.Count - 1];
        }

        /// <summary>
        /// Counts the themes whose saved isClear flag is set.
        /// </summary>
        public int GetClearThemeCount()
        {
            int count = 0;
            for(int i = 0, iMax = listThemeData.Count; i < iMax; ++i)
            {
                if(listThemeData[i].saveData.isClear)
                    ++count;
            }

            return count;
        }
    }

    /// <summary>
    /// Persists the last cleared tutorial step as an integer in PlayerPrefs.
    /// </summary>
    public class Tutorial
    {
        public const string PLAYERPREFS_TUTORIAL_LEVEL = "TUTORIAL_LEVEL";

        public TUTORIAL_LEVEL m_tutorialClearLevel;

        public bool m_isTutorial;

        public void LoadData()
        {
            // With no saved value, the step is TUTORIAL_LEVEL.NONE.
            m_tutorialClearLevel = (TUTORIAL_LEVEL)PlayerPrefs.GetInt(PLAYERPREFS_TUTORIAL_LEVEL, (int)TUTORIAL_LEVEL.NONE);
        }

        /// <summary>
        /// Overwrites the step without comparing it to the stored one, so passing an earlier step
        /// moves progress back. m_isTutorial is not changed here.
        /// </summary>
        public void ClearTutorial(TUTORIAL_LEVEL clearLevel)
        {
            m_tutorialClearLevel = clearLevel;
            PlayerPrefs.SetInt(PLAYERPREFS_TUTORIAL_LEVEL, (int)m_tutorialClearLevel);
        }
    }
}
