/*
 * Runs the game's managers inside the test process instead of through the player. Start points
 * WORDGAME_DATA_DIR at a new temp folder and reloads the tables and saves through Intro.LoadData
 * and the boost table. It also initialises the purchase, cloud-save and ad managers once per
 * process. The purchase test checks that buying grants coins or ad removal only while
 * DeviceStore.PaysForTest is set. The cloud test saves, makes more progress, loads, and checks
 * that the later progress is rolled back.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing.Extension;
using Xunit;

// The services the game drives: store purchases (only a test makes the store pay) and cloud save; in-process.
public class ServicesTests
{
    /// <summary>
    /// Static, so the managers' Init runs on the first Start only; later tests reuse them with
    /// their new data folder.
    /// </summary>
    static bool s_managersInit;

    // A fresh install as Intro loads it (tables, saves, game data, default ad settings), with the
    // service managers set up once for the process.
    static GameDataManager Start()
    {
        // Set before LoadData, so every test begins from an empty folder, as on a fresh install.
        Environment.SetEnvironmentVariable("WORDGAME_DATA_DIR", Directory.CreateTempSubdirectory("wordgame-services").FullName);
        Intro.LoadData();
        Singleton<TableManager>.Instance.gameBoost.LoadData();
        Singleton<GameDataManager>.Instance.gameboost.SetTableData();
        if (!s_managersInit)
        {
            s_managersInit = true;
            InAppManager.Instance.Init();
            GPGSManager.Instance.Init();
            AdManager.Instance.Init();
        }
        return Singleton<GameDataManager>.Instance;
    }

    [Fact]
    public void PurchaseGrantsOnlyWhenPaid()
    {
        GameDataManager gdm = Start();
        gdm.common.SetRemoveAD(false);
        GameShopData pack = gdm.shop.GetShopDataByType(SHOP_TYPE.COINGET)[1];
        GameShopData removeAds = gdm.shop.GetShopDataByType(SHOP_TYPE.REMOVEADS)[0];
        int coin = gdm.common.m_coin;

        // The store answers unpaid: nothing is granted.
        gdm.shop.BuyShopItem(pack);
        // A purchase is BuyShopItem followed by Puchase with the item's id; both are needed to
        // reach a grant.
        InAppManager.Instance.Puchase(pack.id);
        gdm.shop.BuyShopItem(removeAds);
        InAppManager.Instance.Puchase(removeAds.id);
        // Both the stored and the displayed coin totals must be unchanged.
        Assert.Equal(coin, gdm.common.m_coin);
        Assert.Equal(coin, gdm.common.m_uicoin);
        Assert.False(gdm.common.m_isRemoveAD);

        // The flag is static and lives for the whole process, so it is cleared in finally even
        // when an assertion fails.
        DeviceStore.PaysForTest = true;
        try
        {
            gdm.shop.BuyShopItem(pack);
            InAppManager.Instance.Puchase(pack.id);
            // A paid pack adds both its coin and its bonus amounts.
            Assert.Equal(coin + pack.coin + pack.bonus, gdm.common.m_coin);
            Assert.Equal(coin + pack.coin + pack.bonus, gdm.common.m_uicoin);
            Assert.NotNull(MonoSingleTon<UIManager>.Instance.GetOpenPopup<UIPopupShopResult>());

            gdm.shop.BuyShopItem(removeAds);
            InAppManager.Instance.Puchase(removeAds.id);
            Assert.True(gdm.common.m_isRemoveAD);
            // Removing ads leaves the coin total untouched.
            Assert.Equal(coin + pack.coin + pack.bonus, gdm.common.m_coin);
        }
        finally
        {
            DeviceStore.PaysForTest = false;
            // Also restores the ad setting, since the managers and game data are shared with other
            // tests.
            gdm.common.SetRemoveAD(false);
        }
    }

    [Fact]
    public void CloudSaveThenLoadRestoresProgress()
    {
        GameDataManager gdm = Start();
        GPGSManager gpgs = GPGSManager.Instance;

        // Signed out, saving fails.
        gpgs.Logout();
        gpgs.SaveGame();
        Assert.Equal(GPGS_SAVE_STATE.SAVE_FAIL, gdm.common.m_gpgsSaveState);

        gpgs.Login();
        Assert.True(gdm.common.m_isGPGSLogin);
        // Sign-in is also remembered in PlayerPrefs as 1.
        Assert.Equal(1, PlayerPrefs.GetInt(GameDataManager.Common.KEY_GPGS_LOGIN));

        gdm.common.AddCoin(123);
        gdm.ingame.SetSelectThemeIndex(1);
        gdm.ingame.SetSelectLevelIndex(1);
        // Marks theme 1 level 1 cleared before the save, so the load can be checked against it.
        gdm.ingame.ClearLevel();
        gpgs.SaveGame();
        Assert.Equal(GPGS_SAVE_STATE.SAVE_SUCCESS, gdm.common.m_gpgsSaveState);
        Assert.Equal("savefile", gpgs.m_saveGamemeteData.Description);

        // Progress after the save is undone by the load.
        int coin = gdm.common.m_coin;
        gdm.common.AddCoin(500);
        gdm.ingame.SetSelectLevelIndex(2);
        gdm.ingame.ClearLevel();
        // Loading replaces the 500 coins and the level-2 clear added after the save.
        gpgs.LoadGame();
        Assert.Equal(GPGS_SAVE_STATE.LOAD_SUCCESS, gdm.common.m_gpgsSaveState);
        Assert.Equal(coin, gdm.common.m_coin);
        GameThemeData theme1 = gdm.theme.GetThemeDataByIndex(1);
        Assert.True(theme1.GetLevelDataByIndex(1).saveData.isClear);
        Assert.False(theme1.GetLevelDataByIndex(2).saveData.isClear);
        // Signs out so the signed-in state does not carry into other tests.
        gpgs.Logout();
    }
}
