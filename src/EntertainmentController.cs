/*
 * Manages rewarded-ad offers and spin tickets. Three daily view counters (gold/gem, module and
 * chest) are loaded from SaveLoadHandler storage, or created there. The Watch methods roll rewards
 * from the sheet tables and show an IronSource rewarded ad. Only its completion callback grants
 * the rewards, spends a view, saves the counter and raises OnWatchVideoCompleted. Spin tickets are
 * cached in an ObscuredInt, loaded on first read and saved after each change.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;

using MoreMountains.Tools;

using UnityEngine;
using UnityEngine.Events;

public class EntertainmentController : PersistentSingleton<EntertainmentController>
{
    AdsWatchItem gemAdsItem;
    AdsWatchItem moduleAdsItem;
    AdsWatchItemChest chestAdsItem;

    /// <summary>
    /// -1 marks the cache as not yet loaded; SpinTicket replaces it with the stored count on first
    /// read.
    /// </summary>
    ObscuredInt _spinTicket = -1;

    const int Default_SpinTicket = 0;

    public static event Action<int> OnSpinTicketChanged = delegate
    {
    };

    /// <summary>
    /// Starts as an empty delegate so the ad callbacks can invoke it without a null check; it
    /// receives the unit kinds just granted.
    /// </summary>
    public Action<List<GameUnit>> OnWatchVideoCompleted = delegate
    {
    };

    public AdsWatchItem GemAdsItem
    {
        get
        {
            if (gemAdsItem == null)
            {
                InitGemAds();
            }
            return gemAdsItem;
        }
    }

    public AdsWatchItem ModuleAdsItem
    {
        get
        {
            if (moduleAdsItem == null)
            {
                InitModuleAds();
            }
            return moduleAdsItem;
        }
    }

    /// <summary>
    /// Returns null until InitChestAds has run, because unlike the other two properties it never
    /// initializes itself.
    /// </summary>
    public AdsWatchItemChest ChestAdsItem
    {
        get
        {
            return chestAdsItem;
        }
    }

    public void InitGemAds()
    {
        // On first run this creates a counter with five views and saves it at once; later runs
        // load it and let CheckDateAndItem refill it if a new day has started.
        if (!SaveLoadHandler.Exist("GoldGemAdsItem"))
        {
            gemAdsItem = new AdsWatchItem();
            SaveLoadHandler.Save("GoldGemAdsItem", gemAdsItem);
        }
        else
        {
            gemAdsItem = SaveLoadHandler.Load<AdsWatchItem>("GoldGemAdsItem");
            gemAdsItem.CheckDateAndItem();
        }
    }

    public void InitModuleAds()
    {
        if (!SaveLoadHandler.Exist("ModuleAdsItem"))
        {
            moduleAdsItem = new AdsWatchItem();
            SaveLoadHandler.Save("ModuleAdsItem", moduleAdsItem);
        }
        else
        {
            moduleAdsItem = SaveLoadHandler.Load<AdsWatchItem>("ModuleAdsItem");
            moduleAdsItem.CheckDateAndItem();
        }
    }

    public void InitChestAds()
    {
        if (!SaveLoadHandler.Exist("ChestAdsItem"))
        {
            chestAdsItem = new AdsWatchItemChest();
            SaveLoadHandler.Save("ChestAdsItem", chestAdsItem);
        }
        else
        {
            chestAdsItem = SaveLoadHandler.Load<AdsWatchItemChest>("ChestAdsItem");
            chestAdsItem.CheckDateAndItem();
        }
    }

    public void WatchGemAds()
    {
        // Picks a tier from a roll of 1 to 100. Scanning from the highest index down, the first
        // entry whose ratio is below the roll sets rand to i + 1, and that key's ranges are used.
        // Example: a roll of 65 with ratio 80 at entry 2 and 50 at entry 1 matches at i = 1, so
        // key 2 supplies the amounts.
        var count = EntertainmentGoldGemAdsMechanimSheet.GetDictionary().Count - 1;

        var rand = UnityEngine.Random.Range(1, 101);

        for (int i = count; i >= 0; i--)
        {
            if (rand > EntertainmentGoldGemAdsMechanimSheet.Get(i).ratio)
            {
                rand = i + 1;
                break;
            }
        }

        // Max is passed plus one because the integer Random.Range excludes its upper bound;
        // amounts are rolled before the ad shows but granted only in the callback.
        var gold = UnityEngine.Random.Range(EntertainmentGoldGemAdsMechanimSheet.Get(rand).minGold, EntertainmentGoldGemAdsMechanimSheet.Get(rand).maxGold + 1);
        var gem = UnityEngine.Random.Range(EntertainmentGoldGemAdsMechanimSheet.Get(rand).minGem, EntertainmentGoldGemAdsMechanimSheet.Get(rand).maxGem + 1);

        IronSourceManager.Instance.ShowRewardedAds(() =>
        {
            GameUnitWrapper.Instance.AddMoney(gold);
            GameUnitWrapper.Instance.AddGem(gem);
            GemAdsItem.WatchAds();

            SaveLoadHandler.Save("GoldGemAdsItem", gemAdsItem);

            OnWatchVideoCompleted(new List<GameUnit>() { GameUnit.Money, GameUnit.Gem });
        });
    }

    public void WatchModuleAds()
    {
        // Same tier scan as WatchGemAds, over the module table.
        var count = EntertainmentModuleAdsMechanimSheet.GetDictionary().Count - 1;

        var rand = UnityEngine.Random.Range(1, 101);

        for (int i = count; i >= 0; i--)
        {
            if (rand > EntertainmentModuleAdsMechanimSheet.Get(i).ratio)
            {
                rand = i + 1;
                break;
            }
        }

        var goldenDevice = UnityEngine.Random.Range(EntertainmentModuleAdsMechanimSheet.Get(rand).minGoldenModuleDevice, EntertainmentModuleAdsMechanimSheet.Get(rand).maxGoldenModuleDevice + 1);
        var goldenWingman = UnityEngine.Random.Range(EntertainmentModuleAdsMechanimSheet.Get(rand).minGoldenModuleWingman, EntertainmentModuleAdsMechanimSheet.Get(rand).maxGoldenModuleWingman + 1);
        var goldenAircraft = UnityEngine.Random.Range(EntertainmentModuleAdsMechanimSheet.Get(rand).minGoldenModuleAircraft, EntertainmentModuleAdsMechanimSheet.Get(rand).maxGoldenModuleAircraft + 1);

        IronSourceManager.Instance.ShowRewardedAds(() =>
        {
            GameUnitWrapper.Instance.AddModuleGoldenDevice(goldenDevice);
            GameUnitWrapper.Instance.AddModuleGoldenWingman(goldenWingman);
            GameUnitWrapper.Instance.AddModuleGoldenAircraft(goldenAircraft);
            ModuleAdsItem.WatchAds();

            SaveLoadHandler.Save("ModuleAdsItem", moduleAdsItem);

            OnWatchVideoCompleted(new List<GameUnit>() { GameUnit.ModuleGoldenDevice, GameUnit.ModuleGoldenWingman, GameUnit.ModuleGoldenAircraft });
        });
    }

    public void WatchChestAds()
    {
        // Uses the field directly, so InitChestAds must have run; the call goes through the
        // AdsWatchItemChest type, so its hiding WatchAds also advances the chest counter.
        IronSourceManager.Instance.ShowRewardedAds(() =>
        {
            chestAdsItem.WatchAds();

            SaveLoadHandler.Save("ChestAdsItem", chestAdsItem);

            OnWatchVideoCompleted(new List<GameUnit>() { GameUnit.Chest });
        });
    }

    public int SpinTicket
    {
        get
        {
            // Seeds storage with zero so the load below always finds the key.
            if (!SaveLoadHandler.Exist("GameUnitSpinTicket"))
            {
                SaveLoadHandler.Save("GameUnitSpinTicket", Default_SpinTicket);
            }

            if (_spinTicket == -1)
            {
                _spinTicket = SaveLoadHandler.Load<int>("GameUnitSpinTicket");
            }

            return _spinTicket;
        }
    }

    public int AddSpinTicket(int value)
    {
        // Negative input is flipped, so this only ever increases the count; reading SpinTicket
        // forces the stored value to load before adding.
        if (value < 0)
            value *= -1;

        _spinTicket = SpinTicket + value;

        if (OnSpinTicketChanged != null)
        {
            OnSpinTicketChanged(_spinTicket);
        }

        // The new total is broadcast even if negative, but only a non-negative total is written to
        // storage.
        if (_spinTicket >= 0)
        {
            SaveLoadHandler.Save("GameUnitSpinTicket", (int)_spinTicket);
        }

        return _spinTicket;
    }

    public bool MinusSpinTicket(int value)
    {
        if (SpinTicket < 0)
        {
            _spinTicket = 0;
            return false;
        }

        if (value < 0)
            value *= -1;

        // Example: with 3 tickets a request of 5 or -5 fails here with no change, while 2 or -2
        // leaves 1 and returns true.
        if (SpinTicket < value)
        {
            return false;
        }

        _spinTicket -= value;

        if (OnSpinTicketChanged != null)
        {
            OnSpinTicketChanged(_spinTicket);
        }

        SaveLoadHandler.Save("GameUnitSpinTicket", (int)_spinTicket);

        return true;
    }

    public class AdsWatchItem
    {
        public int numberItemLeft;
        public DateTime lastWatchDate;

        public AdsWatchItem()
        {
            numberItemLeft = 5;
            lastWatchDate = DateTime1945.Now.Date;
        }

        public void WatchAds()
        {
            if (numberItemLeft > 0)
            {
                numberItemLeft--;
                lastWatchDate = DateTime1945.Now.Date;
            }
            // Spending the last view stamps tomorrow's date, and CheckDateAndItem needs a date
            // before today, so the refill first happens two calendar days after the fifth view.
            if (numberItemLeft == 0)
            {
                lastWatchDate = DateTime1945.Now.AddDays(1).Date;
            }
        }

        public void CheckDateAndItem()
        {
            // Refills to five only once the last view's date is before today.
            if (lastWatchDate.Date < DateTime1945.Now.Date)
            {
                numberItemLeft = 5;
                lastWatchDate = DateTime1945.Now.Date;
            }
        }

        public bool IsCanWatchAds()
        {
            return numberItemLeft > 0;
        }
    }

    /// <summary>
    /// Adds a view counter toward a chest goal; kind and target come from one random row, with
    /// Range(0, Count) choosing keys 0 to Count - 1, and Enum.Parse throws if the row's text is not
    /// a ChestKind name.
    /// </summary>
    public class AdsWatchItemChest : AdsWatchItem
    {
        public int counter;
        public ChestKind kind;
        public int targetPoint;

        public AdsWatchItemChest()
        {
            counter = 0;
            numberItemLeft = 5;
            lastWatchDate = DateTime1945.Now.Date;

            var rand = UnityEngine.Random.Range(0, EntertainmentChestAdsMechanimSheet.GetDictionary().Count);
            kind = (ChestKind)Enum.Parse(typeof(ChestKind), EntertainmentChestAdsMechanimSheet.Get(rand).chestKind);
            targetPoint = EntertainmentChestAdsMechanimSheet.Get(rand).targetPoint;
        }

        /// <summary>
        /// Hides rather than overrides, so a call through an AdsWatchItem reference skips the
        /// counter; the counter also grows when no views remain.
        /// </summary>
        public new void WatchAds()
        {
            base.WatchAds();
            counter += 1;
        }

        public bool CanOpenChest()
        {
            return counter >= targetPoint;
        }
    }
}
