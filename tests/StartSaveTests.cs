/*
 * Drives the game player through scripted commands on a fresh data directory, then checks the
 * printed screen snapshots and the SaveData.json written there. Save and Edit read and rewrite
 * that JSON between runs, so a test can plant a saved state and start the player again on the same
 * directory to see how it is read back. Most tests go through GameSession.Run and Shows. The pause
 * test starts the player process itself so it can kill it without a normal quit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

// Issue 8 jobs 1, 2, 14 and 15 from the player: the start, the daily gift, saving on quit or pause,
// and the ad-config download that can't reach its host.
public class StartSaveTests
{
    /// <summary>
    /// Parses the file anew on each call, so asserts after a run see what the player last wrote; a
    /// missing file makes File.ReadAllText throw rather than return null.
    /// </summary>
    static JObject Save(string dir)
    {
        return JObject.Parse(File.ReadAllText(Path.Combine(dir, "SaveData.json")));
    }

    static void Edit(string dir, Action<JObject> edit)
    {
        // Read, change in place, write back: the delegate mutates this JObject and the whole file
        // is replaced with it, so the next Run starts from the edited state.
        JObject save = Save(dir);
        edit(save);
        File.WriteAllText(Path.Combine(dir, "SaveData.json"), save.ToString());
    }

    [Fact]
    public void StartShowsLogoLoadingThenLobbyWithClearedOverTotalThemes()
    {
        string dir = GameSession.NewDataDir();
        // Waits add up, so the three snapshots fall at about 1 s, 2.7 s and 5.7 s: the logo alone,
        // then loading, then the lobby.
        string[] shows = GameSession.Shows(GameSession.Run(dir, "wait 1", "show", "wait 1.7", "show", "wait 3", "show"));
        Assert.Contains("image m_imgLogo: Logo", shows[0]);
        Assert.DoesNotContain("screen", shows[0]);
        Assert.Contains("screen UISceneLoading", shows[1]);
        Assert.Contains("screen UISceneLobby", shows[2]);
        // A fresh install has no theme cleared, so the counter reads 0 over 10.
        Assert.Contains("text m_textProgress: 0/10", shows[2]);

        // a saved install with theme 1 cleared and theme 2 being played
        Edit(dir, save =>
        {
            // listThemeData is indexed from 0 while levels carry a 1-based themeIndex, so [0] and
            // themeIndex 1 both mean theme 1.
            save["theme"]["listThemeData"][0]["isClear"] = true;
            save["theme"]["listThemeData"][1]["isOpen"] = true;
            foreach (JToken level in save["theme"]["listLevelData"].Where(l => (int)l["themeIndex"] == 1))
            {
                level["isClear"] = true;
                level["isPlay"] = false;
            }
            // Only the first level of theme 2 is marked as being played; First throws if the save
            // holds no level with themeIndex 2.
            save["theme"]["listLevelData"].First(l => (int)l["themeIndex"] == 2)["isPlay"] = true;
        });
        string output = GameSession.Run(dir, "wait 5", "show");
        // The player must load the hand-edited save without throwing before the counter is
        // checked.
        Assert.DoesNotContain("Exception", output);
        Assert.Contains("text m_textProgress: 1/10", GameSession.Shows(output).Last());
    }

    [Fact]
    public void DailyGiftComesOnANewDayOnlyAndItsCoinsFlyToTheCounter()
    {
        string dir = GameSession.NewDataDir();
        string[] shows = GameSession.Shows(GameSession.Run(dir, "wait 5", "show", "tap m_btnOK", "wait 3", "show"));
        Assert.Contains("popup UIPopupDailyGift", shows[0]);
        Assert.Contains("text m_textCoin: 0", shows[0]);
        // The amount is read from the popup, not fixed: a line "m_textReward: 40 COINS" gives 40;
        // with no match, int.Parse gets an empty string and throws, failing the test.
        int gift = int.Parse(Regex.Match(shows[0], @"m_textReward: (\d+) COINS").Groups[1].Value);
        Assert.DoesNotContain("UIPopupDailyGift", shows[1]);
        Assert.Contains("text m_textCoin: " + gift, shows[1]);
        // The counter started at 0, so the saved coins must equal the gift alone.
        Assert.Equal(gift, (int)Save(dir)["common"]["m_commonData"]["coin"]);

        // the same day: no gift
        string same = GameSession.Shows(GameSession.Run(dir, "wait 5", "show")).Last();
        Assert.DoesNotContain("UIPopupDailyGift", same);
        Assert.Contains("text m_textCoin: " + gift, same);

        // the saved refresh time moved back a day: a new gift
        Edit(dir, save => save["common"]["m_commonData"]["refreshTime"] = DateTime.Today.AddDays(-1));
        shows = GameSession.Shows(GameSession.Run(dir, "wait 5", "show", "tap m_btnOK", "wait 3", "show"));
        Assert.Contains("popup UIPopupDailyGift", shows[0]);
        int second = int.Parse(Regex.Match(shows[0], @"m_textReward: (\d+) COINS").Groups[1].Value);
        // Gifts add up: 40 from the first day and 25 from the second must read 65.
        Assert.Contains("text m_textCoin: " + (gift + second), shows[1]);
    }

    [Fact]
    public void ProgressAndCoinsSavedOnQuitAreFoundAtTheNextStart()
    {
        string dir = GameSession.NewDataDir();
        // Claims the gift, opens the level list, enters the second level, solves HOW and quits, so
        // the save on disk comes from the quit.
        GameSession.Run(dir, "wait 5", "tap m_btnOK", "wait 3", "tap m_btnStart", "wait 1", "tap m_btnLevel#2", "wait 3",
            "drag HOW", "wait 2", "quit");
        int coins = (int)Save(dir)["common"]["m_commonData"]["coin"];
        // Any gift makes the count positive; the exact value is what the next start must show.
        Assert.True(coins > 0);

        string[] shows = GameSession.Shows(GameSession.Run(dir, "wait 5", "show", "tap m_btnStart", "wait 1", "tap m_btnLevel#2", "wait 3", "show"));
        Assert.Contains("text m_textCoin: " + coins, shows[0]);
        // HOW's three tiles show their letters beside the wheel's three
        Assert.Contains("text m_textLevel: 1/4", shows[1]);
        // Three board tiles plus three wheel letters, each one of H, O or W, make six.
        Assert.Equal(6, Regex.Matches(shows[1], "text m_textLetter: [HOW]").Count);
    }

    // a phone may kill a paused app without OnApplicationQuit: the pause has saved already
    [Fact]
    public void PauseSavesBeforeTheAppIsKilled()
    {
        string dir = GameSession.NewDataDir();
        // Started directly rather than through GameSession.Run so the process can be killed while
        // it is paused.
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "player.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        // The player finds its data directory through this variable, the same one the other tests
        // hand to GameSession.
        start.Environment["WORDGAME_DATA_DIR"] = dir;
        using (Process process = Process.Start(start))
        {
            process.StandardInput.WriteLine("wait 5");
            process.StandardInput.WriteLine("pause");
            process.StandardInput.WriteLine("show");
            string line;
            // Reading up to the "-- show" marker proves the pause command was handled before the
            // kill; a null at end of stream also ends the loop.
            while ((line = process.StandardOutput.ReadLine()) != null && line != "-- show") { }
            // Kill(true) ends the process tree at once, so no quit handler runs and only the pause
            // could have written the file.
            process.Kill(true);
            process.WaitForExit();
        }
        JObject save = Save(dir);
        // Both values are read from the file the paused player left behind.
        Assert.True((int)save["common"]["m_commonData"]["coin"] > 0);
        Assert.False((bool)save["dailyGift"]["m_saveDailyGiftData"]["isEnableReward"]);
    }

    [Fact]
    public void AdConfigDownloadEndsWithoutNetworkAndTheDefaultInHouseAdStays()
    {
        string output = GameSession.Run(GameSession.NewDataDir(), "wait 5", "tap m_btnOK", "wait 3", "tap m_btnStart", "wait 1",
            "show", "tap m_btnLevel", "wait 1");
        Assert.Contains("image m_imgAD: inhouse_01", GameSession.Shows(output).Last());
        Assert.Contains("URL: https://play.google.com/store/apps/details?id=com.example.wordgame2", output);
        // The unreachable download must not surface as an exception in the output.
        Assert.DoesNotContain("Exception", output);
    }
}
