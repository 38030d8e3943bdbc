using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Keeps each saved value as one JSON file, named after its key, in the persistent data folder.
/// </summary>
public static class SaveLoadHandler
{
    static string PathOf(string key)
    {
        return Path.Combine(Application.persistentDataPath, key + ".json");
    }

    public static bool Exist(string key)
    {
        return File.Exists(PathOf(key));
    }

    public static void Save<T>(string key, T value)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(PathOf(key), JsonConvert.SerializeObject(value));
    }

    public static T Load<T>(string key)
    {
        return JsonConvert.DeserializeObject<T>(File.ReadAllText(PathOf(key)));
    }
}
