/*
 * Runs the player on fresh data folders, taps through the shop, the options, and the lobby's exit
 * and achievement buttons, then checks the printed shows and log lines. The first test runs a
 * second session on the same folder to prove the coins were saved before quitting.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Issue 8 job 13: the shop, the options, the lobby's achievements and its exit popup, from the player.
public class ShopOptionsTests
{
    /// <summary>
    /// A fresh install waits for loading and confirms with OK to reach the lobby.
    /// </summary>
    static readonly string[] Lobby = { "wait 8", "tap m_btnOK", "wait 3" };

    static int Coins(string show)
    {
        // Reads the first coin counter printed in a show.
        return int.Parse(Regex.Match(show, @"text m_textCoin: (\d+)").Groups[1].Value);
    }

    [Fact]
    public void UnpaidPacksGiveNothingTheAdGives20AndExitQuitsSaving()
    {
        string dir = GameSession.NewDataDir();
        // Shows are taken in the lobby, in the shop, back in the lobby after the ad, and in the
        // exit popup. The final show never prints because Yes quits.
        string output = GameSession.Run(dir, Lobby.Concat(new[] { "show",
            "tap UITopPanel/m_btnCoin", "wait 1", "show", "tap UIShopItem/m_btnItem#3", "tap UIShopItem/m_btnItem#6",
            "tap m_btnAD", "tap m_btnAD", "wait 3", "tap UITopPanel/m_btnBack", "wait 1", "show",
            "back", "wait 2", "tap m_btnMoreGame", "show", "tap m_btnNo", "wait 1", "back", "wait 2", "tap m_btnYes", "show" }).ToArray());
        string[] shows = GameSession.Shows(output);

        // Five coin packs and remove ads; a playing ad takes the second tap.
        Assert.Equal(6, Regex.Matches(shows[1], @"UIShopItem/m_btnItem").Count);
        Assert.DoesNotContain("m_shopItem", shows[1]);
        // One unpaid decline for each of the two pack taps.
        Assert.Equal(2, Regex.Matches(output, @"declined \(unpaid\)").Count);
        Assert.Contains("screen UISceneLobby", shows[2]);
        // The ad is tapped twice but pays 20 only once.
        Assert.Equal(Coins(shows[0]) + 20, Coins(shows[2]));
        Assert.Contains("popup UIPopupExit", shows[3]);
        Assert.Contains("URL: " + BaseData.androidCompany_url, output);
        Assert.Equal(4, shows.Length);   // Yes stopped the game before the last show

        // A new session on the same folder must show the coins the first one saved.
        string again = GameSession.Shows(GameSession.Run(dir, "wait 8", "show")).Last();
        Assert.Equal(Coins(shows[2]), Coins(again));
    }

    [Fact]
    public void OptionsStopMusicChangeLanguageAndCloudSaveAfterSignIn()
    {
        string output = GameSession.Run(GameSession.NewDataDir(), Lobby.Concat(new[] {
            "tap m_btnOption", "wait 1", "tap m_itemBGM/m_btnClick", "tap m_btnLanguage", "tap m_btnFrench", "back", "wait 1", "show",
            "tap m_itemSign/m_btnClick", "tap m_btnSave", "wait 2", "show", "tap m_btnOK", "wait 1",
            "tap m_btnLoad", "wait 2", "tap m_btnYes", "wait 1", "show", "tap m_btnOK", "wait 1", "back", "wait 1",
            "tap m_btnAchievement", "wait 1" }).ToArray());
        string[] shows = GameSession.Shows(output);

        // No music line is printed once the BGM toggle is turned off.
        Assert.DoesNotContain("music ", shows[0]);
        Assert.Contains("text m_textSelectLanguage: Français", shows[0]);
        Assert.Contains("text m_textLanguage: Langue", shows[0]);
        Assert.Contains("text m_textExplain: Successfully saved!", shows[1]);
        Assert.Contains("text m_textSaveTime: ", shows[1]);
        Assert.Contains("text m_textExplain: Load data successful", shows[2]);
        // The achievement button logs its result rather than printing a show.
        Assert.Contains("achievements shown", output);
    }
}
