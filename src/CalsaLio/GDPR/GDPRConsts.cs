/*
 * Namespaced string keys for the GDPR and ads consent entries.
 */
namespace CalsaLio.GDPR
{
    public static class GDPRConsts
    {
        public const string GDPR_CONSENT = "CalsaLio.Privacy.GDPRConsent";
        public const string ADS_CONSENT = "CalsaLio.Privacy.AdsConsent";
    }
}
