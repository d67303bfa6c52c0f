/*
 * Value type with one public flag, false until something sets it.
 */
namespace CalsaLio.Ads.Services
{
    public struct RewardedVideoStatus
    {
        public bool RewardedReceived;
    }
}
