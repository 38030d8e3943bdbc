// Stand-in for the Unity engine, which is not to be had here: only the members the game scripts call.
using System;
using System.IO;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public static class Random
    {
        // Like Unity's int overload: the upper bound is excluded.
        public static int Range(int min, int max)
        {
            return System.Random.Shared.Next(min, max);
        }
    }

    public static class Application
    {
        // The save folder: PERSISTENT_DATA_PATH, else a folder under the user's local application data.
        public static string persistentDataPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
            }
        }
    }
}

namespace UnityEngine.UI
{
}

namespace UnityEngine.Events
{
}
