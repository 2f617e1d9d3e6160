using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

// Issue 8 jobs 3 to 6 from the player: the theme list, playing a level, hint/shuffle/idle hint, and
// the level clear with its interstitial every few clears.
public class PlayLevelTests
{
    static int Count(string show, string line)
    {
        return Regex.Matches(show, Regex.Escape(line)).Count;
    }

    static JToken Level(string dir, int theme, int level)
    {
        JObject save = JObject.Parse(File.ReadAllText(Path.Combine(dir, "SaveData.json")));
        return save["theme"]["listLevelData"].First(l => (int)l["themeIndex"] == theme && (int)l["levelIndex"] == level);
    }

    [Fact]
    public void ThemeListShowsClearedPlayingAndLockedThemesAndStartsOnlyAPlayableLevel()
    {
        // Theme 3 is played: its list opens with level 1 playing (the ad sits above it) and 2, 3 unsolved.
        string dir = GameSession.SaveAt(3, 1);
        string[] shows = GameSession.Shows(GameSession.Run(dir, "wait 10", "tap m_btnStart", "wait 3", "show",
            "tap m_btnLevel#3", "wait 1", "tap m_btnTheme#3", "wait 1", "show", "tap m_btnLevel#1", "wait 1", "show",
            "tap UITopPanel/m_btnBack", "wait 1", "tap m_btnStart", "wait 3", "tap m_btnLevel#2", "wait 3", "show"));
        Assert.Contains("screen UISceneThemeList", shows[0]);
        Assert.Contains("image m_imgThemeName: ThemeName_3", shows[0]);
        Assert.Equal(2, Count(shows[0], "m_transRootThemeItem/m_objClear"));
        Assert.Equal(1, Count(shows[0], "m_transRootThemeItem/m_objPlay"));
        Assert.Equal(1, Count(shows[0], "m_transRootThemeItem/m_objLock"));
        Assert.Equal(1, Count(shows[0], "m_objLevel/m_objPlay"));
        Assert.Equal(2, Count(shows[0], "m_objLevel/m_objNoSolved"));

        // The locked level 2 did nothing; the locked theme 4 opened its three unsolved levels, and
        // none of them starts.
        Assert.Equal(3, Count(shows[1], "m_objLevel/m_objNoSolved"));
        Assert.DoesNotContain("m_objLevel/m_objPlay", shows[1]);
        Assert.Contains("screen UISceneThemeList", shows[2]);
        Assert.DoesNotContain("UISceneInGame", shows[2]);

        Assert.Contains("screen UISceneInGame", shows[3]);
        Assert.Contains("text m_textLevel: 1/3", shows[3]);
    }

    [Fact]
    public void TracedWordsFillTheBoardAreCollectedAndMissAndRepeatAreToldApart()
    {
        // 3-2 MEAT: answers TEAM, MATE, MEAT, EAT; extra TAME; event ATE.
        string dir = GameSession.SaveAt(3, 2);
        string[] shows = GameSession.Shows(GameSession.Run(dir, "wait 10", "tap m_btnStart", "wait 3", "tap m_btnLevel#3", "wait 3", "show",
            "drag TEAM", "wait 3", "show", "drag TAME", "wait 0.3", "show", "wait 3", "drag ATE", "wait 3",
            "drag TMAE", "wait 0.3", "show", "wait 3", "drag TAME", "wait 0.3", "show", "wait 3", "quit"));
        Assert.Equal(4, Count(shows[0], "text m_textLetter:"));     // the wheel only
        Assert.Equal(8, Count(shows[1], "text m_textLetter:"));     // TEAM's four tiles too
        Assert.Contains("text m_textWord: TAME", shows[2]);         // flies to the collection
        Assert.Contains("text m_textMonitor: TMAE", shows[3]);      // a miss keeps the word up
        Assert.DoesNotContain("m_imgAlreadyfound", shows[3]);
        Assert.Contains("image m_imgAlreadyfound: AlreadyFound", shows[4]);
        Assert.DoesNotContain("m_textMonitor", shows[4]);

        JToken level = Level(dir, 3, 2);
        Assert.Equal(new[] { "TEAM" }, level["answer"].Select(w => (string)w));
        Assert.Equal(new[] { "TAME" }, level["extra"].Select(w => (string)w));
        Assert.Equal(new[] { "ATE" }, level["events"].Select(w => (string)w));
    }

    [Fact]
    public void AWordThatCrossesNoOtherPaysAStarCoinALetter()
    {
        // 2-4 BEAR: ERA crosses no other answer; BEAR does. With under 20 coins the hint leads to
        // the shop, but not while the star coins fly.
        string dir = GameSession.SaveAt(2, 4, 10);
        string[] shows = GameSession.Shows(GameSession.Run(dir, "wait 10", "tap m_btnStart", "wait 3", "tap m_btnLevel#5", "wait 3", "show",
            "drag BEAR", "wait 5", "show", "drag ERA", "tap m_btnHint", "wait 5", "show"));
        Assert.Equal(3, Count(shows[0], "m_transRootStar/star_"));
        Assert.Contains("text m_textCoin: 10", shows[1]);
        Assert.Contains("screen UISceneInGame", shows[2]);
        Assert.Contains("text m_textCoin: 13", shows[2]);
        Assert.DoesNotContain("star_", shows[2]);
    }

    [Fact]
    public void HintCostsTwentyCoinsOrOpensTheShopShuffleKeepsTheLettersAndIdleShowsTheHint()
    {
        // 5-1 HEART with 30 coins: one hint, then too few.
        string dir = GameSession.SaveAt(5, 1, 30);
        string[] shows = GameSession.Shows(GameSession.Run(dir, "wait 10", "tap m_btnStart", "wait 3", "tap m_btnLevel#2", "wait 3", "show",
            "tap m_btnHint", "wait 2", "show", "tap m_btnShuffle", "wait 2", "show", "tap m_btnShuffle", "wait 2", "show",
            "tap m_btnShuffle", "wait 2", "show", "wait 10", "show", "tap m_btnHint", "wait 1", "show"));
        Assert.Contains("text m_textCoin: 30", shows[0]);
        Assert.Equal(5, Count(shows[0], "text m_textLetter:"));
        Assert.Contains("text m_textCoin: 10", shows[1]);
        Assert.Equal(6, Count(shows[1], "text m_textLetter:"));     // one board letter shown

        string[] wheels = shows.Skip(1).Take(4).Select(s => string.Concat(Regex.Matches(s, @"m_textLetter: (\w)").TakeLast(5).Select(m => m.Groups[1].Value))).ToArray();
        Assert.All(wheels, w => Assert.Equal("AEHRT", string.Concat(w.OrderBy(c => c))));
        Assert.True(wheels.Distinct().Count() > 1);

        // Idle for over 10 s in play: the hint button pulses; not before.
        Assert.DoesNotContain("m_animHintAnimation", shows[4]);
        Assert.Contains("animation UIManager/m_transSceneRoot/UISceneInGame/m_animHintAnimation", shows[5]);
        Assert.Contains("screen UISceneShop", shows[6]);
    }

    [Fact]
    public void LevelClearOpensThePopupAndNextLevelWithAnInterstitialEveryThirdClear()
    {
        // Theme 2 levels 1 to 3 (adshowplaycount is 3).
        string dir = GameSession.SaveAt(2, 1);
        string output = GameSession.Run(dir, "wait 10", "tap m_btnStart", "wait 3", "tap m_btnLevel#2", "wait 3",
            "drag STAR", "wait 3", "drag RAT", "wait 3", "drag ART", "wait 3", "drag TAR", "wait 8", "show", "tap m_btnNext", "wait 3", "show",
            "drag STOP", "wait 3", "drag POT", "wait 3", "drag TOP", "wait 3", "drag SPOT", "wait 8", "tap m_btnNext", "wait 3",
            "drag LIME", "wait 3", "drag MILE", "wait 3", "drag LIE", "wait 8", "show", "tap m_btnNext", "wait 3", "show");
        string[] shows = GameSession.Shows(output);
        Assert.Contains("popup UIPopupResultLevelClear", shows[0]);
        Assert.Contains("text m_textReslut: LEVEL 1/4 COMPLETED", shows[0]);
        Assert.DoesNotContain("popup", shows[1]);
        Assert.Contains("text m_textLevel: 2/4", shows[1]);
        Assert.Contains("text m_textReslut: LEVEL 3/4 COMPLETED", shows[2]);
        Assert.Contains("text m_textLevel: 4/4", shows[3]);
        Assert.True((bool)Level(dir, 2, 3)["isClear"]);

        // One interstitial, on leaving the third clear.
        Assert.Equal(1, Count(output, "interstitial"));
        Assert.True(output.IndexOf("interstitial") > output.IndexOf("LEVEL 3/4 COMPLETED"));
    }
}
