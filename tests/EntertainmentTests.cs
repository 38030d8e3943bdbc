/*
 * xUnit tests for the entertainment controller's ad rewards, its daily view limit, chest progress,
 * spin tickets and the numbering of PVP ranking rows. The constructor points the save folder at a
 * new empty directory and reloads the sheets, so every test starts with no saved balances or ad
 * items. Rewards are checked by reading the saved balances back through SaveLoadHandler. The units
 * an ad reports through OnWatchVideoCompleted are captured in reported. A restart is modelled by
 * building a second controller over the same save folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;
using AdsWatchItem = EntertainmentController.AdsWatchItem;

// The game keeps static state (sheets, singletons, the spin ticket event), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EntertainmentTests
{
    List<GameUnit> reported;

    public EntertainmentTests()
    {
        // xUnit builds one class instance per test, so each test gets its own new folder and never
        // sees another test's saves.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        SheetLoader.Load();
    }

    EntertainmentController NewController()
    {
        var controller = new EntertainmentController();
        // Holds only the latest report, so a test checks it after its last watch.
        controller.OnWatchVideoCompleted = units => reported = units;
        return controller;
    }

    static int Balance(GameUnit unit)
    {
        return SaveLoadHandler.Load<int>("GameUnit" + unit);
    }

    [Fact]
    public void GoldGemAdGrantsFromReachableRowsAndCountsTheView()
    {
        var controller = NewController();
        controller.WatchGemAds();

        // The roll reaches rows 1 and 2 only.
        var low = EntertainmentGoldGemAdsMechanimSheet.Get(1);
        var high = EntertainmentGoldGemAdsMechanimSheet.Get(2);
        // The range runs from row 1's minimum to row 2's maximum because either row may have been
        // rolled.
        Assert.InRange(Balance(GameUnit.Money), low.minGold, high.maxGold);
        Assert.InRange(Balance(GameUnit.Gem), low.minGem, high.maxGem);
        // Five daily views minus the one just watched; the next line checks that the same count
        // was saved under GoldGemAdsItem.
        Assert.Equal(4, controller.GemAdsItem.numberItemLeft);
        Assert.Equal(4, SaveLoadHandler.Load<AdsWatchItem>("GoldGemAdsItem").numberItemLeft);
        Assert.Equal(new List<GameUnit> { GameUnit.Money, GameUnit.Gem }, reported);
    }

    [Fact]
    public void ModuleAdGrantsTheThreeGoldenModules()
    {
        // No earlier read of ModuleAdsItem: the ad's callback starts the item itself.
        NewController().WatchModuleAds();

        var low = EntertainmentModuleAdsMechanimSheet.Get(1);
        var high = EntertainmentModuleAdsMechanimSheet.Get(2);
        Assert.InRange(Balance(GameUnit.ModuleGoldenDevice), low.minGoldenModuleDevice, high.maxGoldenModuleDevice);
        Assert.InRange(Balance(GameUnit.ModuleGoldenWingman), low.minGoldenModuleWingman, high.maxGoldenModuleWingman);
        Assert.InRange(Balance(GameUnit.ModuleGoldenAircraft), low.minGoldenModuleAircraft, high.maxGoldenModuleAircraft);
        Assert.Equal(new List<GameUnit> { GameUnit.ModuleGoldenDevice, GameUnit.ModuleGoldenWingman, GameUnit.ModuleGoldenAircraft }, reported);
    }

    [Fact]
    public void ChestAdsFillTheCounterUntilTheChestOpens()
    {
        var controller = NewController();
        controller.InitChestAds();
        var chest = controller.ChestAdsItem;
        // targetPoint comes with the chest, so the loop watches exactly that many ads and checks
        // that the chest stays closed before each one.
        for (int i = 1; i <= chest.targetPoint; i++)
        {
            Assert.False(chest.CanOpenChest());
            controller.WatchChestAds();
            Assert.Equal(i, chest.counter);
        }
        Assert.True(chest.CanOpenChest());
        Assert.Equal(new List<GameUnit> { GameUnit.Chest }, reported);

        // A new controller over the same saves must restore kind, counter and target, so chest
        // progress survives a restart.
        var restarted = NewController();
        restarted.InitChestAds();
        Assert.Equal(chest.kind, restarted.ChestAdsItem.kind);
        Assert.Equal(chest.counter, restarted.ChestAdsItem.counter);
        Assert.Equal(chest.targetPoint, restarted.ChestAdsItem.targetPoint);
    }

    [Fact]
    public void FiveViewsADayRefilledOnALaterDay()
    {
        var controller = NewController();
        controller.WatchGemAds();
        controller.WatchGemAds();
        // A fresh controller reads the saved item: 5 views minus 2 leaves 3.
        Assert.Equal(3, NewController().GemAdsItem.numberItemLeft);
        for (int i = 0; i < 3; i++)
        {
            controller.WatchGemAds();
        }
        Assert.False(controller.GemAdsItem.IsCanWatchAds());
        Assert.False(NewController().GemAdsItem.IsCanWatchAds());

        // An item dated yesterday with no views left reads back as 5, so the limit starts again on
        // each new calendar day.
        var item = new AdsWatchItem { numberItemLeft = 0, lastWatchDate = DateTime.Now.Date.AddDays(-1) };
        SaveLoadHandler.Save("GoldGemAdsItem", item);
        Assert.Equal(5, NewController().GemAdsItem.numberItemLeft);
    }

    [Fact]
    public void SpinTicketsAreAddedAndSpentWithinTheBalance()
    {
        var controller = NewController();
        // From an empty balance, AddSpinTicket(-3) is expected to return 3. Spending 4 of those 3
        // then fails and leaves the balance unchanged, while spending 2 succeeds and leaves 1.
        Assert.Equal(3, controller.AddSpinTicket(-3));
        Assert.False(controller.MinusSpinTicket(4));
        Assert.Equal(3, controller.SpinTicket);
        Assert.True(controller.MinusSpinTicket(2));
        Assert.Equal(1, controller.SpinTicket);
    }

    [Fact]
    public void SpinTicketsAreReadBackAfterARestart()
    {
        NewController().AddSpinTicket(3);
        // The 3 saved tickets are read back by a new controller, and adding 2 more gives 5.
        Assert.Equal(3, NewController().SpinTicket);
        Assert.Equal(5, NewController().AddSpinTicket(2));
    }

    [Fact]
    public void RankingRowsAreNumberedFromOne()
    {
        var ranking = new UIRankingPVP();
        for (int i = 0; i < 3; i++)
        {
            ranking.items.Add(new ItemRankingPVP { txtSTT = new TMPro.TextMeshProUGUI() });
        }
        // Start is private and takes no arguments, so it is found with NonPublic | Instance and
        // invoked with null.
        typeof(UIRankingPVP).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ranking, null);

        // The cast is needed because the list's element type is not ItemRankingPVP; the texts must
        // read 1, 2, 3 for three rows.
        Assert.Equal(new[] { "1", "2", "3" }, ranking.items.ConvertAll(item => ((ItemRankingPVP)item).txtSTT.text));
    }
}
