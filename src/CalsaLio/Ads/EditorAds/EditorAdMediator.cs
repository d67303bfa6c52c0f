/*
 * Mediator bound to the editor ad view, with no behaviour of its own.
 */
using CalsaLio.Ads.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Ads.EditorAds {
    public class EditorAdMediator : HMediator<EditorAdView> {
        
    }
}
