/*
 * Immutable record of an ad's outcome, placement and provider, sent through the completion signal
 * and logged by the analytics command.
 */
namespace CalsaLio.Ads.Data {
    public class AdResultData {
        public readonly AdPlacement placement;
        public readonly AdResult result;
        public readonly string provider;

        public AdResultData(AdPlacement placement, AdResult result, string provider) {
            this.placement = placement;
            this.result = result;
            this.provider = provider;
        }
    }
}
