/*
 * Reads the build date string from a Resources asset named BuildDate and unloads the asset after
 * copying the string. It returns an empty string when no such asset exists.
 */
using UnityEngine;

namespace CalsaLio.Development.API
{
    public class BuildDate : ScriptableObject
    {
        public string buildDate;

        public static string TryGetBuildDate()
        {
            BuildDate asset = Resources.Load<BuildDate>("BuildDate");
            if (asset != null)
            {
                string result = asset.buildDate;
                Resources.UnloadAsset(asset);

                return result;
            }

            return string.Empty;
        }
    }
}
