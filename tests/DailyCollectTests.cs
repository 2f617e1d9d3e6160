/*
 * Drives the built player through GameSession with scripted taps, drags and waits, then checks the
 * text each "show" printed and the SaveData.json left in the session's folder. Each test first
 * builds a save with GameSession.SaveAt, so the tutorials are done and a chosen level is being
 * played. The shared Start steps then open the screen whose level buttons the tests tap next. The
 * collection test also edits the written save before the run, so the extra-word counter starts one
 * word short of its reward.
 */
using System.IO;
using System.Linq;
using Xunit;

// Issue 8 jobs 11 and 12: daily missions from the level's daily button, and the word collection.
public class DailyCollectTests
{
    /// <summary>
    /// Prefixed to every script: wait for loading, tap start, wait for the next screen.
    /// </summary>
    static readonly string[] Start = { "wait 8", "tap m_btnStart", "wait 3" };

    static string Save(string dir)
    {
        // Strips every space and line break so assertions can match compact fragments such as
        // "coin":120 however the file is indented.
        return File.ReadAllText(Path.Combine(dir, "SaveData.json")).Replace(" ", "").Replace("\n", "").Replace("\r", "");
    }

    [Fact]
    public void DailyMissionClearPaysItsCoinsOnceAndTheListMarksItCleared()
    {
        string dir = GameSession.SaveAt(1, 1);
        // The first show is the mission list, the second is taken after the words are traced, and
        // the third comes after OK and a second tap on the cleared mission.
        string[] shows = GameSession.Shows(GameSession.Run(dir, Start.Concat(new[] { "tap m_btnLevel#2", "wait 3", "tap m_btnDaily", "wait 2", "show",
            "tap m_btnDailyMission", "wait 3", "drag CHAIR", "wait 2", "drag HAIR", "wait 2", "drag ARCH", "wait 2", "drag RICH", "wait 2", "drag CAR", "drag CAR", "wait 5", "show",
            "tap m_btnOK", "wait 5", "tap m_btnDailyMission", "wait 2", "show", "quit" }).ToArray()));

        Assert.Contains("screen UISceneDailyMission", shows[0]);
        // Substring(17) drops the 16-character "text m_textCoin:" prefix and the space after it,
        // so this reads the list's rewards top to bottom.
        Assert.Equal(new[] { "20", "30", "50" }, shows[0].Split('\n').Where(l => l.StartsWith("text m_textCoin:")).Select(l => l.Substring(17).Trim()));
        Assert.Contains("popup UIPopupResultDailyMissionClear", shows[1]);
        Assert.Contains("text m_textCoin: 20 COINS", shows[1]);
        // Back on the list, mission 1 shows cleared (no coins) and a tap on it starts nothing.
        Assert.Contains("screen UISceneDailyMission", shows[2]);
        Assert.DoesNotContain("text m_textCoin: 20", shows[2]);
        Assert.Contains("text m_textCoin: 30", shows[2]);
        // SaveAt's default 100 coins plus the single 20 gives 120. A second payout from the
        // repeated CAR drag or the later tap would show a higher total.
        Assert.Contains("\"coin\":120", Save(dir));
        Assert.Contains("{\"index\":1,\"isClear\":true}", Save(dir));
    }

    [Fact]
    public void LeavingAMissionAsksFirstAndTheListLeadsBackToTheLevel()
    {
        // Mission 2 is opened. Shows come in this order: in the mission, the exit popup, after No,
        // after back and then Yes, and after the list's back button.
        string[] shows = GameSession.Shows(GameSession.Run(GameSession.SaveAt(1, 1), Start.Concat(new[] { "tap m_btnLevel#2", "wait 3", "tap m_btnDaily", "wait 2",
            "tap m_btnDailyMission#2", "wait 3", "show", "tap m_btnExit", "wait 1", "show", "tap m_btnNo", "wait 1", "show",
            "back", "wait 1", "tap m_btnYes", "wait 1", "show", "tap UITopPanel/m_btnBack", "wait 2", "show" }).ToArray()));

        // In the mission: its own letters, an exit button, no level counter and no daily button.
        Assert.Contains("button UIManager/m_transSceneRoot/UISceneInGame/m_btnExit", shows[0]);
        Assert.DoesNotContain("m_btnDaily", shows[0]);
        Assert.DoesNotContain("m_textLevel", shows[0]);
        Assert.Contains("text m_textLetter: B", shows[0]);
        Assert.Contains("popup UIPopupDailyMissionExitCaution", shows[1]);
        Assert.Contains("text m_textTitle: Leave the mission?", shows[1]);
        // No only closes the popup and stays in the mission.
        Assert.DoesNotContain("popup", shows[2]);
        Assert.Contains("screen UISceneDailyMission", shows[3]);
        Assert.DoesNotContain("UISceneInGame", shows[3]);
        // The list's back goes on with the normal level.
        Assert.Contains("text m_textLevel: 1/4", shows[4]);
        Assert.Contains("m_btnDaily", shows[4]);
    }

    [Fact]
    public void TenthExtraWordLetsTheCollectionPayAndItsPagesListTheWords()
    {
        // Level 2 of theme 1 is being played, so the level-3 button opens it.
        string dir = GameSession.SaveAt(1, 2), file = Path.Combine(dir, "SaveData.json");
        // Cuts the opening brace off the saved object and puts a collect section in front of it.
        // Nine extra words are collected against a reward at 10, so tracing one extra word (ETA)
        // reaches it.
        File.WriteAllText(file, "{\"collect\":{\"listCollectData\":[{\"type\":1,\"collectCount\":9,\"rewardCount\":10}]}," + File.ReadAllText(file).Substring(1));
        string[] shows = GameSession.Shows(GameSession.Run(dir, Start.Concat(new[] { "tap m_btnLevel#3", "wait 3", "drag ETA", "wait 3",
            "tap m_btnCollect", "wait 2", "show", "tap m_wordExtra/m_objReward/m_btnGetCoin", "wait 3", "show",
            "tap m_wordExtra/m_btnInfo", "wait 1", "show", "tap m_btnNext", "wait 1", "show", "quit" }).ToArray()));

        Assert.Contains("screen UISceneFindWord", shows[0]);
        Assert.Contains("button UIManager/m_transSceneRoot/UISceneFindWord/m_wordCollection/m_wordExtra/m_objReward/m_btnGetCoin", shows[0]);
        // Only one reward button is shown, the extra-word one.
        Assert.Single(shows[0].Split('\n'), l => l.Contains("m_btnGetCoin"));
        Assert.Contains("text m_textProgress: 0/10", shows[0]);
        // The reward's coins fly to the screen's counter; the coin button goes until the next 10.
        Assert.Contains("text m_textCoin: 110", shows[1]);
        // Tapping it pays 10 coins (100 to 110) and hides the button.
        Assert.DoesNotContain("m_btnGetCoin", shows[1]);
        Assert.Contains("text m_textExplain: Extra words are real words that are not on the board.", shows[2]);
        Assert.Contains("text m_textExplain2: Find more words to earn more coins.", shows[2]);
        Assert.Contains("text m_textTitle: EXTRA WORDS", shows[3]);
        Assert.Contains("text m_arrayTextWord[0]: ETA", shows[3]);
        Assert.Contains("\"coin\":110", Save(dir));
        // collectCount stays at 10 while rewardCount moves on by 10, to 20, which is the next
        // threshold.
        Assert.Contains("{\"type\":1,\"collectCount\":10,\"rewardCount\":20}", Save(dir));
    }
}
