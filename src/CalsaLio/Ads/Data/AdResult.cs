/*
 * The three outcomes an ad attempt can be reported with.
 */
namespace CalsaLio.Ads.Data
{
    public enum AdResult
    {
        Finished, Skipped, Failed
    }
}
