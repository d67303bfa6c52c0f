/*
 * The project's access to Unity's PlayerPrefs, adding bool and long values. Inside this namespace
 * "PlayerPrefs" names the namespace, so Unity's class is written in full.
 */
namespace CalsaLio.Utils.PlayerPrefs
{
    public static class HPlayerPrefs
    {
        public static bool HasKey(string key)
        {
            return UnityEngine.PlayerPrefs.HasKey(key);
        }

        public static void DeleteKey(string key)
        {
            UnityEngine.PlayerPrefs.DeleteKey(key);
        }

        public static string GetString(string key, string defaultValue)
        {
            return UnityEngine.PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            UnityEngine.PlayerPrefs.SetString(key, value);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return UnityEngine.PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            UnityEngine.PlayerPrefs.SetInt(key, value);
        }

        /// <summary>
        /// Reads the value as text, so a missing key or text that is not a whole number, such as
        /// "abc", gives defaultValue.
        /// </summary>
        public static long GetLong(string key, long defaultValue)
        {
            long value;
            return long.TryParse(UnityEngine.PlayerPrefs.GetString(key, string.Empty), out value) ? value : defaultValue;
        }

        /// <summary>
        /// Written as decimal text because PlayerPrefs has no 64-bit integer; 5000000000 is kept as
        /// "5000000000" and parsed back by GetLong.
        /// </summary>
        public static void SetLong(string key, long value)
        {
            UnityEngine.PlayerPrefs.SetString(key, value.ToString());
        }

        /// <summary>
        /// The default is turned into 1 or 0 so a missing key returns it; any stored non-zero int
        /// counts as true, so 2 written by SetInt reads as true.
        /// </summary>
        public static bool GetBool(string key, bool defaultValue = false)
        {
            return UnityEngine.PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }

        public static void SetBool(string key, bool value)
        {
            // Kept as an int, so the same key can also be read with GetInt as 1 or 0.
            UnityEngine.PlayerPrefs.SetInt(key, value ? 1 : 0);
        }
    }
}
