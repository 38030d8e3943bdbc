/*
 * Row type for the golden module ad tiers, keyed by numberOrder in a static dictionary;
 * WatchModuleAds picks a row by comparing ratio against a 1 to 100 roll, then rolls device,
 * wingman and aircraft counts within the inclusive min/max pairs.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EntertainmentModuleAdsMechanimSheet
{
    public int numberOrder;
    public int ratio;
    public int minGoldenModuleDevice;
    public int maxGoldenModuleDevice;
    public int minGoldenModuleWingman;
    public int maxGoldenModuleWingman;
    public int minGoldenModuleAircraft;
    public int maxGoldenModuleAircraft;

    static Dictionary<int, EntertainmentModuleAdsMechanimSheet> dictionary = new Dictionary<int, EntertainmentModuleAdsMechanimSheet>();

    public static EntertainmentModuleAdsMechanimSheet Get(int numberOrder)
    {
        return dictionary[numberOrder];
    }

    public static Dictionary<int, EntertainmentModuleAdsMechanimSheet> GetDictionary()
    {
        return dictionary;
    }
}
