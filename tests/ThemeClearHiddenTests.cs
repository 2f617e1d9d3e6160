using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

// Issue 8 jobs 7 and 8 from the player: the theme clear (coins, already completed, the theme
// collection's pages, then the hidden stage) and the hidden stage (boxes, give up, result, review).
public class ThemeClearHiddenTests
{
    static readonly string[] Start = { "wait 8", "tap m_btnStart", "wait 3" };
    static readonly string[] ClearTheme4 = { "tap m_btnLevel#4", "wait 3", "drag RIDE", "wait 2", "drag DIRE", "wait 2", "drag RID", "wait 2", "drag DIE", "wait 4" };
    static readonly string[] ToHiddenStage = { "wait 3", "tap m_btnNextTheme", "wait 2", "tap m_btnContinue", "wait 5" };

    static int Coins(string dir)
    {
        return (int)JObject.Parse(File.ReadAllText(Path.Combine(dir, "SaveData.json")))["common"]["m_commonData"]["coin"];
    }

    [Fact]
    public void FirstThemeClearPays50ThenTheCollectionPagesThenTheHiddenStageWhichCanBeGivenUp()
    {
        string dir = GameSession.SaveAt(4, 3);
        string[] shows = GameSession.Shows(GameSession.Run(dir, Start.Concat(ClearTheme4).Concat(new[] { "show", "wait 5", "show",
            "tap m_btnNextList", "wait 1", "show", "tap m_btnPrevList", "wait 1" }).Concat(ToHiddenStage).Concat(new[] {
            "tap m_btnGiveup", "wait 1", "show", "tap m_btnNo", "wait 1", "show", "tap m_btnGiveup", "wait 1", "tap m_btnYes", "wait 4", "show", "quit" }).ToArray()));

        Assert.Contains("text m_textReward: Theme clear reward: 50 coins", shows[0]);
        // The coin panel plays once: the collection stays, with the counter at 100 + 50.
        Assert.Contains("text m_textClearExplain: 4 / 10 themes cleared", shows[1]);
        Assert.Contains("m_transRootFirstItem/4/m_objClear", shows[1]);
        Assert.Contains("text m_textCoin: 150", shows[1]);
        Assert.DoesNotContain("m_textReward", shows[1]);
        // Page 2 holds theme 10 alone.
        Assert.Contains("m_themeClearThemeList/m_btnPrevList", shows[2]);
        Assert.DoesNotContain("m_btnNextList", shows[2]);
        Assert.Contains("m_transRootFirstItem/1/m_objNotClear", shows[2]);
        Assert.DoesNotContain("m_transRootFirstItem/2/", shows[2]);

        // Giving up asks first; No plays on, Yes goes on to theme 5's first level, no items paid.
        Assert.Contains("popup UIPopupHiddenStageExitCaution", shows[3]);
        Assert.DoesNotContain("popup", shows[4]);
        Assert.Contains("m_btnGiveup", shows[4]);
        Assert.Contains("text m_textLevel: 1/3", shows[5]);
        Assert.DoesNotContain("m_btnGiveup", shows[5]);
        Assert.Equal(150, Coins(dir));
    }

    [Fact]
    public void ReplayingAClearedThemesLastLevelSaysAlreadyCompletedAndPaysNothing()
    {
        string dir = GameSession.SaveAt(5, 1);
        // Theme 4 is the third row in view; its list opens with its three solved levels.
        string[] shows = GameSession.Shows(GameSession.Run(dir, Start.Concat(new[] { "tap m_btnTheme#3", "wait 3", "tap m_btnLevel#3", "wait 3" })
            .Concat(ClearTheme4.Skip(2)).Concat(new[] { "show", "tap m_btnNext", "wait 2", "show", "quit" }).ToArray()));

        Assert.Contains("text m_textExplain: Already Completed!", shows[0]);
        Assert.DoesNotContain("m_textReward", shows[0]);
        Assert.Contains("screen UISceneThemeList", shows[1]);
        Assert.Equal(100, Coins(dir));
    }

    [Fact]
    public void ClearingTheLastThemesLastLevelOpensTheThemeClearResult()
    {
        string[] shows = GameSession.Shows(GameSession.Run(GameSession.SaveAt(10, 3), Start.Concat(new[] { "tap m_btnLevel#4", "wait 3",
            "drag STORM", "wait 2", "drag SORT", "wait 2", "drag MOST", "wait 2", "drag ROT", "wait 8", "show", "tap m_btnNext", "wait 2", "show" }).ToArray()));

        Assert.Contains("screen UISceneResultThemeClear", shows[0]);
        Assert.Contains("screen UISceneThemeList", shows[1]);
    }

    [Fact]
    public void HiddenStageBoxesPayWhatTheResultTotalsAndTheme4AsksForAReview()
    {
        // The boxes lie at random: a few stages make it likely that the last word opens one.
        for (int run = 0; run < 10; run++)
        {
            string dir = GameSession.SaveAt(4, 3);
            string output = GameSession.Run(dir, Start.Concat(ClearTheme4).Concat(ToHiddenStage).Concat(new[] {
                "drag SNOW", "wait 3", "drag OWNS", "wait 3", "drag NOW", "wait 3", "drag WON", "wait 3", "drag SON", "wait 3", "drag SOWN", "wait 0.3", "drag SOWN", "wait 8", "show",
                "tap m_btnNext", "wait 4", "show", "tap m_btnLater", "wait 2", "show", "tap m_btnLevel#2", "wait 3", "show", "quit" }).ToArray());
            string[] shows = GameSession.Shows(output);

            Assert.Contains("screen UISceneResultHiddenStage", shows[0]);
            int[] rows = Regex.Matches(shows[0], @"m_textItemCount: x(\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
            int[] values = { 1, 2, 3, 5, 10 };
            int sum = int.Parse(Regex.Match(shows[0], @"m_textCoinSum: (\d+)").Groups[1].Value);
            Assert.Equal(5, rows.Length);
            Assert.True(rows.Sum() > 0);
            Assert.Equal(rows.Select((n, i) => n * values[i]).Sum(), sum);
            // Every box is paid, the last word's too.
            Assert.Equal(150 + sum, Coins(dir));

            Assert.Contains("popup UIPopupReview", shows[1]);
            Assert.Contains("screen UISceneThemeList", shows[2]);
            // Nothing of the stage stays on the next level's board.
            Assert.Contains("text m_textLevel: 1/3", shows[3]);
            Assert.DoesNotContain("m_textCount", shows[3]);
            Assert.DoesNotContain("Exception", output);
        }
    }
}
