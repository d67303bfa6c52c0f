using UnityEngine;

namespace H.Framework.Utils
{
    /// <summary>
    ///     Generic singleton MonoBehaviour implementation
    ///     Ensures that only a single instance of one of its subclasses will ever be running at the same time,
    ///     and provides reference to it.
    ///     If an Instance does not exist when it is first queried, then the Singleton implementation first finds any existing
    ///     references in the scene
    ///     and assigns the first one it finds as the 'official' Instance. If an Instance does not exist at all,
    ///     Singleton automatically creates one.
    ///     At application quit, Singleton sets isQuitting to true, preventing new instances from being created.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : Component
    {
        private static T mInstance;
        private static bool isQuitting = false;

        /// <summary>
        ///     Quitting all singleton is irreversible
        /// </summary>
        private void OnApplicationQuit()
        {
            isQuitting = true;
        }

        public static T GetInstance()
        {
            if (mInstance != null)
            {
                return mInstance;
            }

            var instances = FindObjectsOfType<T>();
            switch (instances.Length)
            {
                case 1:
                    mInstance = instances[0];
                    return mInstance;
                case > 1:
                    Debug.LogError("More than 1 instance of singleton class!");
                    return instances[0];
                case 0 when isQuitting:
                    return null;
            }

            if (instances.Length == 0)
            {
                var singleton = new GameObject(typeof(T).ToString());
                mInstance = singleton.AddComponent<T>();
                singleton.AddComponent<CalsaLio.Utils.DontDestroyOnLoad>();
                return mInstance;
            }

            return null;
        }
    }
}
