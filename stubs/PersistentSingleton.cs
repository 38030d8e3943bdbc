// Stand-in for MoreMountains' PersistentSingleton (a Unity asset-store package): one instance, made on first use.
namespace MoreMountains.Tools
{
    public class PersistentSingleton<T> : UnityEngine.MonoBehaviour where T : class, new()
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}
