/*
 * Serializable launch settings read from JSON; DEFAULT, with GDPR enabled, is used when the
 * download or parse fails.
 */
using System;

namespace CalsaLio.Loader
{
    [Serializable]
    public class LaunchData
    {
        public static readonly LaunchData DEFAULT = new LaunchData
        {
            enabledGDPR = true
        };
        
        public bool enabledGDPR;
    }
}
