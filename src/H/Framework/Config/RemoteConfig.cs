/*
 * Config asset holding one serialized integer, ConfigFetchDelay, whose value is 1200 until it is
 * set in the Inspector.
 */
namespace H.Framework.Config
{
    using UnityEngine;
    [CreateAssetMenu(fileName = "RemoteConfig.asset", menuName = "Dorrania/Config/New RemoteConfig")]
    public class RemoteConfig : CalsaLio.Config.AbstractConfig
    {
        [SerializeField]
        private int configFetchDelay = 1200;
        
        public int ConfigFetchDelay { get => configFetchDelay; }
    }
}
