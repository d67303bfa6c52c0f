/*
 * Marker HToggle type that AdsConsentToggleMediator binds to for the ads consent setting.
 */
using CalsaLio.Ads;
using CalsaLio.Strange;

namespace CalsaLio.Settings {
    public class AdsConsentToggle : HToggle { }
}
