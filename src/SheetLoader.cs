/*
 * Fills the three entertainment ad sheets from JSON arrays in the Data folder beside the program.
 * Each row is stored in its sheet's dictionary under its numberOrder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// Fills each sheet's dictionary from its data file, Data/(sheet class name).json, keyed by numberOrder.
/// </summary>
public static class SheetLoader
{
    public static void Load()
    {
        Fill(EntertainmentGoldGemAdsMechanimSheet.GetDictionary(), row => row.numberOrder);
        Fill(EntertainmentModuleAdsMechanimSheet.GetDictionary(), row => row.numberOrder);
        Fill(EntertainmentChestAdsMechanimSheet.GetDictionary(), row => row.numberOrder);
    }

    static void Fill<T>(Dictionary<int, T> dictionary, Func<T, int> numberOrder)
    {
        var path = Path.Combine(AppContext.BaseDirectory, "Data", typeof(T).Name + ".json");
        foreach (var row in JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(path)))
        {
            // Indexer assignment lets a repeated numberOrder replace the earlier row, and lets
            // Load run again over rows that are already filled without throwing.
            dictionary[numberOrder(row)] = row;
        }
    }
}
