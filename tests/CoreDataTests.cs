/*
 * Boots a fresh install and drives the game managers directly, checking level and theme clears,
 * collect rewards, the daily gift and missions, a save and reload, and the level tables. Each test
 * calls Boot first, which sets a new empty data folder and removes the save file before
 * Intro.LoadData runs, so the load starts from no progress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Rules of the game data that the jobs rest on, run in-process against the src classes.
public class CoreDataTests
{
    // A fresh install: empty data folder, then Intro's loading (tables, saves, game data).
    static GameDataManager Boot()
    {
        // Directory.CreateTempSubdirectory makes a new, uniquely named folder on each call, so
        // every Boot gets an empty data folder.
        Environment.SetEnvironmentVariable("WORDGAME_DATA_DIR", Directory.CreateTempSubdirectory("wordgame-core").FullName);
        File.Delete(Path.Combine(Application.persistentDataPath, SaveDataManager.FILE_SAVE_DATA));
        Intro.LoadData();
        return Singleton<GameDataManager>.Instance;
    }

    [Fact]
    public void ClearLevelOpensNextLevelAndTheme()
    {
        GameDataManager gdm = Boot();
        GameDataManager.InGame ingame = gdm.ingame;
        GameThemeData t1 = gdm.theme.GetThemeDataByIndex(1);
        Assert.True(t1.saveData.isOpen);
        // On a fresh install only theme 1 is open, and its level 1 is the level in progress.
        Assert.Same(t1.GetLevelDataByIndex(1), gdm.theme.GetProgressLevelData());

        // No level is selected before this clear; the assertions after it show that level 1 is the
        // one cleared.
        ingame.SetSelectThemeIndex(1);
        Assert.Equal(END_GAME_TYPE.LEVEL_CLEAR_FIRST, ingame.ClearLevel());
        Assert.True(t1.GetLevelDataByIndex(1).saveData.isClear);
        Assert.Same(t1.GetLevelDataByIndex(2), t1.GetPlayLevel());
        Assert.Equal(END_GAME_TYPE.LEVEL_CLEAR_ALREADY, ingame.ClearLevel());

        // The last level clears the theme, pays 50 once and opens the next theme.
        int coin = gdm.common.m_coin;
        // Theme 1's levels are numbered from 1, so its level count is the index of its last level.
        ingame.SetSelectLevelIndex(t1.listLevel.Count);
        Assert.Equal(END_GAME_TYPE.THEME_CLREAR_FIRST, ingame.ClearLevel());
        Assert.True(t1.saveData.isClear);
        Assert.Equal(coin + 50, gdm.common.m_coin);
        GameThemeData t2 = gdm.theme.GetThemeDataByIndex(2);
        Assert.True(t2.saveData.isOpen);
        Assert.True(t2.GetLevelDataByIndex(1).saveData.isPlay);
        Assert.Equal(END_GAME_TYPE.THEME_CLREAR_ALREADY, ingame.ClearLevel());
        Assert.Equal(coin + 50, gdm.common.m_coin);

        // A theme with a hidden level: its last normal level clears the theme, then level 100 plays.
        GameThemeData t4 = gdm.theme.GetThemeDataByIndex(4);
        // Level 100 is held apart as t4.hiddenLevel and is not one of the theme's listed levels.
        Assert.DoesNotContain(t4.listLevel, l => l.levelIndex == 100);
        ingame.SetSelectThemeIndex(4);
        ingame.SetSelectLevelIndex(t4.listLevel[t4.listLevel.Count - 1].levelIndex);
        Assert.Equal(END_GAME_TYPE.THEME_CLREAR_FIRST, ingame.ClearLevel());
        Assert.True(ingame.IsEnableEventLevel());
        ingame.SetEventLevel();
        Assert.Same(t4.hiddenLevel, ingame.GetCurrentLevelData());

        GameThemeData last = gdm.theme.listThemeData[gdm.theme.listThemeData.Count - 1];
        ingame.SetSelectThemeIndex(last.index);
        ingame.SetSelectLevelIndex(last.listLevel[last.listLevel.Count - 1].levelIndex);
        // Themes 3 and 5 up to the one before the last are never cleared here, yet clearing the
        // last theme's last level reports ALL_THEME_CLEAR.
        Assert.Equal(END_GAME_TYPE.ALL_THEME_CLEAR, ingame.ClearLevel());
        Assert.True(last.saveData.isClear);
    }

    [Fact]
    public void CollectRewardThresholdMovesByRepeat()
    {
        GameDataManager gdm = Boot();
        GameCollectData extra = gdm.collect.GetCollectDataByType(WORD_TYPE.EXTRA);
        // Adds repeat - 1 distinct words, one short of the threshold; with repeat 5 that is W1 to
        // W4.
        for (int i = 1; i < extra.repeat; ++i)
            gdm.collect.AddCollectWord(WORD_TYPE.EXTRA, "W" + i);
        // A word already collected (here in another level) is not counted again.
        gdm.collect.AddCollectWord(WORD_TYPE.EXTRA, "W1");
        // Still one short (4 of 5 in the example), so no reward is flagged and GerReward returns
        // false.
        Assert.False(gdm.collect.m_isReward);
        Assert.False(gdm.collect.GerReward(WORD_TYPE.EXTRA));

        // The new word reaches repeat (5 of 5), which flags the reward.
        gdm.collect.AddCollectWord(WORD_TYPE.EXTRA, "LAST");
        Assert.True(gdm.collect.m_isReward);
        int coin = gdm.common.m_coin;
        Assert.True(gdm.collect.GerReward(WORD_TYPE.EXTRA));
        Assert.Equal(coin + extra.reward, gdm.common.m_coin);
        // After paying, the threshold moves up by repeat (5 becomes 10 in the example), and the
        // flag clears.
        Assert.Equal(2 * extra.repeat, extra.saveData.rewardCount);
        Assert.False(gdm.collect.m_isReward);
    }

    [Fact]
    public void DailyGiftIsWeightedAndRefreshedOnANewDay()
    {
        GameDataManager gdm = Boot();
        SaveDailyGiftData gift = gdm.dailyGift.m_dailyGiftData.saveData;

        // A fresh install's first day rolls the gift; taking it pays once; the same day rolls nothing.
        gdm.common.CheckRefreshDataByNewDay();
        // The first check after a fresh install counts as a new day and enables the gift.
        Assert.True(gift.isEnableReward);
        int coin = gdm.common.m_coin;
        gdm.dailyGift.GetReward();
        Assert.Equal(coin + gift.reward, gdm.common.m_coin);
        gdm.dailyMission.SetSelectDailyMissioinIndex(1);
        gdm.dailyMission.ClearLevel();
        gdm.common.CheckRefreshDataByNewDay();
        Assert.False(gift.isEnableReward);
        Assert.True(gdm.dailyMission.GetDailyMissionDataByIndex(1).saveData.isClear);

        // Last refreshed yesterday: gift and missions come back.
        Singleton<SaveDataManager>.Instance.common.m_commonData.refreshTime = DateTime.Today.AddDays(-1);
        // LoadData runs after the change, so the new-day check sees yesterday's refresh time.
        gdm.common.LoadData();
        gdm.common.CheckRefreshDataByNewDay();
        Assert.True(gift.isEnableReward);
        Assert.False(gdm.dailyMission.GetDailyMissionDataByIndex(1).saveData.isClear);
        Assert.Equal(DateTime.Today, gdm.common.m_refreshTime);

        // The pick follows the rates (rows pay distinct coins).
        Dictionary<int, int> counts = new Dictionary<int, int>();
        // 4000 rolls give an expected count of 4000 × rate / 100 = 40 × rate per row, so rate is
        // read as a percent; a row with rate 25 must come up 800 to 1200 times.
        for (int i = 0; i < 4000; ++i)
        {
            gdm.dailyGift.RefreshData();
            counts[gift.reward] = counts.GetValueOrDefault(gift.reward) + 1;
        }
        foreach (TableDailyGiftData row in Singleton<TableManager>.Instance.dailyGift.m_arrayDailyGift)
            Assert.InRange(counts.GetValueOrDefault(row.coins), 40 * row.rate - 200, 40 * row.rate + 200);
    }

    [Fact]
    public void ProgressSavedIsLoadedBack()
    {
        GameDataManager gdm = Boot();
        gdm.ingame.SetSelectThemeIndex(1);
        gdm.ingame.AnswerWord("HOW");
        gdm.ingame.AnswerWord("WHO");
        gdm.ingame.ClearLevel();
        gdm.ingame.SetSelectLevelIndex(2);
        gdm.ingame.AnswerWord("EAT");
        gdm.ingame.ExtraWord("ETA");
        // Coins start at 0 on a fresh install, as the later check for exactly 123 shows.
        gdm.common.AddCoin(123);
        gdm.common.CheckRefreshDataByNewDay();
        // The JSON is taken before saving and compared after the reload, so any field lost by the
        // save or the load makes the strings differ.
        string saved = Singleton<SaveDataManager>.Instance.ToJson();
        Singleton<SaveDataManager>.Instance.SaveData();

        Intro.LoadData();
        Assert.Equal(saved, Singleton<SaveDataManager>.Instance.ToJson());
        Assert.Equal(123, gdm.common.m_coin);
        Assert.Equal(DateTime.Today, gdm.common.m_refreshTime);
        GameThemeData t1 = gdm.theme.GetThemeDataByIndex(1);
        Assert.True(t1.GetLevelDataByIndex(1).saveData.isClear);
        Assert.Same(t1.GetLevelDataByIndex(2), t1.GetPlayLevel());
        Assert.Equal(new[] { "EAT" }, t1.GetLevelDataByIndex(2).saveData.answer);
        Assert.Contains("ETA", gdm.collect.GetCollectDataByType(WORD_TYPE.EXTRA).listWord);
        // Three answers were given (HOW, WHO and EAT); ETA went to the extra collection instead.
        Assert.Equal(3, gdm.collect.GetCollectDataByType(WORD_TYPE.ANSWER).saveData.collectCount);
    }

    [Fact]
    public void EveryLevelUsesItsTitleAndFitsTheBoard()
    {
        GameDataManager gdm = Boot();
        TableManager tm = Singleton<TableManager>.Instance;
        Assert.True(gdm.theme.listThemeData.Count >= 10);
        Assert.NotNull(gdm.theme.GetThemeDataByIndex(4).hiddenLevel);
        // Level 1 of theme 1 holds exactly HOW and WHO; sorting makes the check independent of
        // table order.
        Assert.Equal(new[] { "HOW", "WHO" }, tm.theme.GetLevelData(1, 1).words.Select(w => w.word).OrderBy(w => w));

        List<TableLevelData> levels = tm.theme.m_dicLevelData.Values.Concat(tm.dailyMission.m_arrayDailyMission.Select(m => m.level)).ToList();
        foreach (TableLevelData level in levels)
        {
            Assert.InRange(level.width, 1, BaseData.m_maxMapSizeX);
            Assert.InRange(level.height, 1, BaseData.m_maxMapSizeY);
            // Maps each cell to its letter, so crossing words must agree on the shared cell.
            Dictionary<(int, int), char> board = new Dictionary<(int, int), char>();
            foreach (TableWordData w in level.words)
            {
                for (int i = 0; i < w.word.Length; ++i)
                {
                    // A horizontal word moves along x and a vertical one along y: "HOW" placed
                    // vertically at (2,0) covers (2,0), (2,1) and (2,2).
                    int x = w.x + (w.direction == WORD_DIRECTION.HOTIZONTAL ? i : 0);
                    int y = w.y + (w.direction == WORD_DIRECTION.VERTICAL ? i : 0);
                    Assert.InRange(x, 0, level.width - 1);
                    Assert.InRange(y, 0, level.height - 1);
                    if (board.TryGetValue((x, y), out char c))
                        Assert.Equal(c, w.word[i]);
                    board[(x, y)] = w.word[i];
                }
            }
            foreach (string word in level.words.Select(w => w.word).Concat(level.extras).Concat(level.events))
            {
                // A fresh copy of the title's letters is made for each word, and Remove fails once
                // a letter runs out, so a letter may be used only as often as the title has it:
                // with the title "WHO", "HOW" passes but "WOW" fails on the second W.
                List<char> left = new List<char>(level.title);
                Assert.All(word, c => Assert.True(left.Remove(c), word + " is not made of " + level.title));
            }
        }
    }
}
