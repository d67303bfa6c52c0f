/*
 * Mediator for the editor ad button; its click does nothing.
 */
using CalsaLio.Ads.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Ads.EditorAds {
    public class EditorAdButtonMediator : HButtonMediator<EditorAdButton> {
        protected override void OnClick() { }
    }
}
