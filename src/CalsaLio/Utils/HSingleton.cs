/*
 * Gives each T one lazily found or created component through the static Instance property. The
 * first read searches the loaded objects and caches the match if there is exactly one. If there is
 * none, it builds a new GameObject named after T and attaches a DontDestroyOnLoad component to it.
 * Once OnApplicationQuit has run, it returns null instead of creating an object.
 */
using UnityEngine;

namespace CalsaLio.Utils
{
    public class HSingleton<T> : MonoBehaviour where T : Component
    {
        //properties
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance != null)
                {
                    return instance;
                }

                T[] instances = FindObjectsOfType<T>();
                if (instances.Length == 1)
                {
                    instance = instances[0];
                    return instance;
                }

                // With duplicates, the first one is returned but not cached, so every later read
                // searches and logs again.
                if (instances.Length > 1)
                {
                    Debug.LogError("More than 1 instance of singleton class!");
                    return instances[0];
                }

                if (instances.Length == 0 && isQuitting)
                {
                    return null;
                }

                if (instances.Length == 0)
                {
                    var singleton = new GameObject(typeof(T).ToString());
                    instance = singleton.AddComponent<T>();
                    singleton.AddComponent<DontDestroyOnLoad>();
                    return instance;
                }

                return null;
            }
        }

        //private fields
        private static bool isQuitting;

        private void OnApplicationQuit()
        {
            isQuitting = true;
        }
    }
}
