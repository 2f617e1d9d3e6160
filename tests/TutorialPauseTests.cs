/*
 * Runs the player on a data directory and reads the snapshot printed for each "show", checking
 * tutorial texts, counts of letter lines and the TUTORIAL_LEVEL stored in PlayerPrefs.json. Start
 * is the shared command prefix that reaches the level list and taps the second level button; each
 * test appends its own commands. Theme2Dir builds a save in theme 2 and writes PlayerPrefs.json so
 * the chosen tutorials count as done. Letters counts wheel letters and board tiles in one
 * snapshot.
 */
using System.IO;
using System.Linq;
using Xunit;

// Issue 8 jobs 9 and 10: the tutorials on their levels, and pausing or leaving a level.
public class TutorialPauseTests
{
    static readonly string[] Start = { "wait 8", "tap m_btnOK", "wait 3", "tap m_btnStart", "wait 3", "tap m_btnLevel#2" };

    static int Letters(string show)
    {
        // Splits the snapshot on newlines and counts lines starting with "text m_textLetter", so
        // wheel letters and filled board tiles both count: the three wheel letters alone give 3.
        return show.Split('\n').Count(line => line.StartsWith("text m_textLetter"));
    }

    // Theme 1 cleared, theme 2's level 1 being played, the tutorials up to the given one done.
    static string Theme2Dir(int tutorialCleared)
    {
        string dir = GameSession.SaveAt(2, 1);
        // Replaces the whole prefs file and stores the value as a string, e.g. 5 is written as
        // {"TUTORIAL_LEVEL":"5"}.
        File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), "{\"TUTORIAL_LEVEL\":\"" + tutorialCleared + "\"}");
        return dir;
    }

    [Fact]
    public void TutorialOneTakesOnlyHowThenWhoAndTutorialTwoEndsOnOK()
    {
        string dir = GameSession.NewDataDir();
        string[] shows = GameSession.Shows(GameSession.Run(dir, Start.Concat(new[] { "wait 5",
            "drag WHO", "wait 3", "tap UITopPanel/m_btnBack", "tap m_btnCollect", "wait 1", "show", "drag HOW", "wait 3", "show", "drag WHO", "wait 6", "show",
            "tap m_btnNext", "wait 5", "show", "tap Tutorial002/m_objExplain/m_btnOK", "wait 1", "show" }).ToArray()));

        // WHO first is not taken: the board stays empty (only the 3 wheel letters show).
        Assert.Contains("text m_textExplain: Swipe the letters to make the word HOW.", shows[0]);
        // Only the wheel's 3 letters: WHO fills no tile.
        Assert.Equal(3, Letters(shows[0]));
        Assert.DoesNotContain("popup UIPopupNormalGameExit", shows[0]);
        // The tutorial covers the in-game buttons: the collection does not open over it.
        Assert.DoesNotContain("UISceneFindWord", shows[0]);
        Assert.Contains("text m_textExplain: Now make the word WHO.", shows[1]);
        // HOW's 3 tiles added to the 3 wheel letters give 6.
        Assert.Equal(6, Letters(shows[1]));
        Assert.Contains("popup UIPopupResultLevelClear", shows[2]);
        Assert.DoesNotContain("m_textExplain: Now make", shows[2]);
        // Level 1-2 explains hint and shuffle until OK.
        Assert.Contains("text m_textLevel: 2/4", shows[3]);
        Assert.Contains("button UIManager/m_transPopupRoot/Tutorial002/m_objExplain/m_btnOK", shows[3]);
        Assert.DoesNotContain("Tutorial002", shows[4]);
        Assert.DoesNotContain("m_textExplain", shows[4]);
        // Ending tutorial two stores level 2 in the prefs file.
        Assert.Contains("\"TUTORIAL_LEVEL\":\"2\"", File.ReadAllText(Path.Combine(dir, "PlayerPrefs.json")));
    }

    [Fact]
    public void TutorialThreeExplainsAfterTheStartAndDoesNotComeBackOnceCleared()
    {
        // Tutorials up to 2 count as done, so tutorial three is the next one due.
        string dir = Theme2Dir(2);
        string[] shows = GameSession.Shows(GameSession.Run(dir, Start.Concat(new[] {
            "wait 0.3", "show", "wait 3", "show", "tap Tutorial003/m_objExplain/m_btnOK", "wait 1", "quit" }).ToArray()));
        // A second run on the same directory checks that the cleared tutorial is remembered.
        string again = GameSession.Shows(GameSession.Run(dir, Start.Concat(new[] { "wait 4", "show" }).ToArray())).Last();

        // At 0.3 s after entering, the explanation is not up yet; 3 s later it is.
        Assert.DoesNotContain("Tutorial003", shows[0]);
        Assert.DoesNotContain("m_textExplain", shows[0]);
        Assert.Contains("button UIManager/m_transPopupRoot/Tutorial003/m_objExplain/m_btnOK", shows[1]);
        Assert.Contains("text m_textExplain: Every word you find goes into your word collection.", shows[1]);
        Assert.Contains("screen UISceneInGame", again);
        Assert.DoesNotContain("Tutorial003", again);
        Assert.Contains("\"TUTORIAL_LEVEL\":\"3\"", File.ReadAllText(Path.Combine(dir, "PlayerPrefs.json")));
    }

    [Fact]
    public void PausePopupContinuesOrLeavesAndTheOptionsReturnToTheLevel()
    {
        // Theme2Dir(5) marks tutorials through 5 as done, so none covers the pause and option
        // buttons.
        string[] shows = GameSession.Shows(GameSession.Run(Theme2Dir(5), Start.Concat(new[] { "wait 3",
            "drag STAR", "wait 3", "back", "wait 1", "show", "back", "wait 1",
            "tap UISceneInGame/m_btnOption", "wait 1", "show", "tap UITopPanel/m_btnBack", "wait 3",
            "drag RAT", "wait 3", "show", "tap UITopPanel/m_btnBack", "wait 1", "show", "tap m_btnExit", "wait 2", "show" }).ToArray()));

        Assert.Contains("popup UIPopupNormalGameExit", shows[0]);
        Assert.Contains("text m_textTitle: PAUSE", shows[0]);
        Assert.Contains("screen UISceneOption", shows[1]);
        // Back in the level, RAT is taken: 4 wheel letters and 6 board tiles (STAR and RAT share T).
        Assert.Contains("screen UISceneInGame", shows[2]);
        Assert.DoesNotContain("popup", shows[2]);
        // Four wheel letters, STAR's 4 tiles and RAT's 2 new ones give 4 + 4 + 2 = 10.
        Assert.Equal(10, Letters(shows[2]));
        // The top panel's back button in the level opens the pause popup too.
        Assert.Contains("button UIManager/m_transPopupRoot/UIPopupNormalGameExit/m_btnContinue", shows[3]);
        Assert.Contains("screen UISceneThemeList", shows[4]);
        Assert.DoesNotContain("UISceneInGame", shows[4]);
    }
}
