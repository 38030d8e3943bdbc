/*
 * Row type for the chest ad table: each numberOrder key maps to a chest kind name and a target
 * point in a static dictionary, and Get throws KeyNotFoundException for an absent key.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EntertainmentChestAdsMechanimSheet
{
    public int numberOrder;
    public string chestKind;
    public int targetPoint;

    static Dictionary<int, EntertainmentChestAdsMechanimSheet> dictionary = new Dictionary<int, EntertainmentChestAdsMechanimSheet>();

    public static EntertainmentChestAdsMechanimSheet Get(int numberOrder)
    {
        return dictionary[numberOrder];
    }

    public static Dictionary<int, EntertainmentChestAdsMechanimSheet> GetDictionary()
    {
        return dictionary;
    }
}
