/*
 * Checks the game's own classes directly, without a host: localization, the difficulty table,
 * saved user data, the store and the rewarded ad. Each test starts from cleared PlayerPrefs. The
 * assembly attribute stops tests from running at once, because they share the static PlayerPrefs
 * and the singletons.
 */
using System.Collections.Generic;
using InAppPurchase;
using Soomla.Store;
using UI;
using UnityEngine;
using UserData;
using Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The rules that the game rests on, through its own classes.
public class RulesTests
{
    public RulesTests()
    {
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void LocalizationPicksTheChosenLanguageFromTheShippedTable()
    {
        UserDataHelper.Instatce.SetIntUserDataByKey(UserDataHelper.LanuageSelect, 3);
        // The expected text holds a backslash followed by n, not a newline, so the table value
        // comes back with its escapes left as written.
        Assert.Equal("Quiet, but sharp.\\nReads people like books.\\n", Localization.Instance.GetLocalizationDataByID(50));
        Assert.Equal("Doubt", Localization.Instance.GetLocalizationDataByID(375));

        UserDataHelper.Instatce.SetIntUserDataByKey(UserDataHelper.LanuageSelect, 1);
        Assert.Equal("懷疑", Localization.Instance.GetLocalizationDataByID(375));
    }

    [Fact]
    public void DifficultyTableTakesTheNearestRowAndEachFaceListAddsUp()
    {
        DiffucultyData data = DiffucultyData.Instance;
        data.load();
        // Levels below 0 give row 0 and levels past 5 give row 5. Assert.Same shows that the same
        // row object is returned both times.
        Assert.Same(data.getDiffData(0), data.getDiffData(-1));
        Assert.Same(data.getDiffData(5), data.getDiffData(9));
        Assert.NotSame(data.getDiffData(0), data.getDiffData(1));
        for (int level = 0; level <= 5; level++)
        {
            // For every level from 0 to 5, the GCA list and the CCA list must each add up to
            // exactly 100.
            Assert.Equal(100, Sum(data.getDiffData(level).getGCA()));
            Assert.Equal(100, Sum(data.getDiffData(level).getCCA()));
        }
        Assert.True(data.getDiffData(0).Doubt > data.getDiffData(5).Doubt);
    }

    static int Sum(List<int> list)
    {
        int sum = 0;
        list.ForEach(n => sum += n);
        return sum;
    }

    [Fact]
    public void UserDataKeepsLevelKeysAndTheCollection()
    {
        UserDataHelper data = UserDataHelper.Instatce;
        // A key that was never set reads as Config.Common.InvalidNumber, not 0.
        Assert.Equal(Config.Common.InvalidNumber, data.GetIntUserDataByKey(UserDataHelper.BeatTheGame));
        data.SetIntUserDataByKey(UserDataHelper.BeatTheGame, 1);
        Assert.Equal(1, data.GetIntUserDataByKey(UserDataHelper.BeatTheGame));

        data.setLevel(3);
        data.playerWin(1);
        data.playerWin(2);
        // After setLevel(3) and the two playerWin calls, the saved nowLevel key reads 4.
        Assert.Equal(4, PlayerPrefs.GetInt("nowLevel"));
        data.playerLose();
        data.loadLevel();
        // A loss followed by a reload brings winCount back to 0.
        Assert.Equal(0, data.winCount);

        // Unlocking entry 2 makes collects three long, with entries 0 and 1 false. SaveData stores
        // it as JSON under GameData, which is read back here.
        data.UnlockCollect(2, true);
        data.SaveData();
        CardGameData saved = JsonFx.Json.JsonReader.Deserialize<CardGameData>(PlayerPrefs.GetString("GameData"));
        Assert.Equal(new List<bool> { false, false, true }, saved.collects);
    }

    [Fact]
    public void TheStoreAnswersUnpaid()
    {
        bool purchased = false;
        // The handler records any purchase event, so an unpaid LamiaAds call must leave it false.
        StoreEvents.OnItemPurchased += (item, payload) => purchased = true;
        StoreHelper.Instance.LamiaAds();
        Assert.False(StoreHelper.Instance.HasLamiaItem());
        Assert.False(purchased);

        StoreInventory.GiveItem(QuateViaStore.LAMIA_ADS_PRODUCT_ID, 1);
        try
        {
            Assert.True(StoreHelper.Instance.HasLamiaItem());
        }
        finally
        {
            // The finally takes the unit back even when the assert fails, so no later test starts
            // out owning the item.
            StoreInventory.GiveItem(QuateViaStore.LAMIA_ADS_PRODUCT_ID, -1);
        }

        ItemData item = QuateViaStore.GetItem(QuateViaStore.LAMIA_ADS_PRODUCT_ID);
        Assert.Equal("lamia_ads", item.Id);
        Assert.Equal("0.99", item.Price);
    }

    [Fact]
    public void TheRewardedAdGivesTheRetry()
    {
        string loaded = null;
        // Scene loads are caught by name here instead of running.
        EngineLoop.SceneBuilder = name => loaded = name;
        UserDataHelper.Instatce.SetIntUserDataByKey(UserDataHelper.LostCount, 1);

        new GameObject("MessageBox").AddComponent<MessageBox>().PlayUnityAd();
        // One EngineLoop.Step is enough for the ad's result to count one watch, clear LostCount
        // and ask for MainGame.
        EngineLoop.Step();

        Assert.Equal(1, UserDataHelper.Instatce.GetIntUserDataByKey(UserDataHelper.WatchAdCount));
        Assert.Equal(0, UserDataHelper.Instatce.GetIntUserDataByKey(UserDataHelper.LostCount));
        Assert.Equal("MainGame", loaded);
    }
}
