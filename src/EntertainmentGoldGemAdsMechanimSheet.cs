/*
 * Row type for the gold and gem ad tiers, keyed by numberOrder in a static dictionary; WatchGemAds
 * compares each ratio against its roll and uses the min/max pairs as inclusive ranges.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EntertainmentGoldGemAdsMechanimSheet
{
    public int numberOrder;
    public int ratio;
    public int minGold;
    public int maxGold;
    public int minGem;
    public int maxGem;

    static Dictionary<int, EntertainmentGoldGemAdsMechanimSheet> dictionary = new Dictionary<int, EntertainmentGoldGemAdsMechanimSheet>();

    public static EntertainmentGoldGemAdsMechanimSheet Get(int numberOrder)
    {
        return dictionary[numberOrder];
    }

    public static Dictionary<int, EntertainmentGoldGemAdsMechanimSheet> GetDictionary()
    {
        return dictionary;
    }
}
