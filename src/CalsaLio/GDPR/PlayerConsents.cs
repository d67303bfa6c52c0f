/*
 * Stores the two consent choices in player prefs under fixed keys. The Has methods report whether
 * a choice was ever saved, while the Get methods read its value. GDPR consent can only be set to
 * true, while ads consent stores whichever choice was made.
 */
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.GDPR
{
    public static class PlayerConsents
    {
        private const string PLAYER_PREFS_KEY_GDPR = "CalsaLio.Privacy.GDPRConsent";
        private const string PLAYER_PREFS_KEY_ADS = "CalsaLio.Privacy.AdsConsent";


        /// <summary>
        /// Key presence counts as answered, whatever value was saved.
        /// </summary>
        public static bool HasGDPRConsent()
        {
            return HPlayerPrefs.HasKey(PLAYER_PREFS_KEY_GDPR);
        }
        
        
        public static bool GetGDPRConsent()
        {
            return HPlayerPrefs.GetBool(PLAYER_PREFS_KEY_GDPR);
        }
        
        
        public static void SetGDPRConsent()
        {
            HPlayerPrefs.SetBool(PLAYER_PREFS_KEY_GDPR, true);
        }


        public static bool HasAdsConsent()
        {
            return HPlayerPrefs.HasKey(PLAYER_PREFS_KEY_ADS);
        }
        
        
        public static bool GetAdsConsent()
        {
            return HPlayerPrefs.GetBool(PLAYER_PREFS_KEY_ADS);
        }
        
        
        public static void SetAdsConsent(bool consent)
        {
            HPlayerPrefs.SetBool(PLAYER_PREFS_KEY_ADS, consent);
        }
    }
}
