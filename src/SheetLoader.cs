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
        foreach (var row in Read<EntertainmentGoldGemAdsMechanimSheet>())
        {
            EntertainmentGoldGemAdsMechanimSheet.GetDictionary()[row.numberOrder] = row;
        }
        foreach (var row in Read<EntertainmentModuleAdsMechanimSheet>())
        {
            EntertainmentModuleAdsMechanimSheet.GetDictionary()[row.numberOrder] = row;
        }
        foreach (var row in Read<EntertainmentChestAdsMechanimSheet>())
        {
            EntertainmentChestAdsMechanimSheet.GetDictionary()[row.numberOrder] = row;
        }
    }

    static List<T> Read<T>()
    {
        var path = Path.Combine(AppContext.BaseDirectory, "Data", typeof(T).Name + ".json");
        return JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(path));
    }
}
