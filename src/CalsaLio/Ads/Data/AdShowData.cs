/*
 * Immutable record of the placement and provider of an ad just shown, sent on the show signal.
 */
namespace CalsaLio.Ads.Data {
    public class AdShowData {
        public readonly AdPlacement placement;
        public readonly string provider;

        public AdShowData(AdPlacement placement, string provider) {
            this.provider = provider;
            this.placement = placement;
        }
    }
}
