/*
 * Keeps its GameObject alive across scene loads and connects Tenjin at Start, using the API key
 * from the global AnalyticsConfig.
 */
using H.Framework.Config;
using UnityEngine;

namespace H.Framework.Analytics
{
    public class TenjinInitializer : MonoBehaviour
    {
        void Awake()
        {
            // Runs in Awake so the object is already marked persistent before any scene change.
            gameObject.AddComponent<Utils.DontDestroyOnLoad>();
        }

        void Start()
        {
            AnalyticsConfig tenjinConfig = CalsaLio.Config.GetConfig<AnalyticsConfig>();
            // No connection is made when no AnalyticsConfig is registered.
            if (tenjinConfig != null)
            {
                BaseTenjin instance = Tenjin.getInstance(tenjinConfig.TenjinApiKey);
                instance.Connect();
            }
        }
    }
}
