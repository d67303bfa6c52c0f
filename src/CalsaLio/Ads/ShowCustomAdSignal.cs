/*
 * Signal carrying a callback that learns whether the custom ad finished.
 */
using CalsaLio.Ads.Data;
using CalsaLio.Ads.Signals;
using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.Ads {
    public class ShowCustomAdSignal : HSignal<UnityAction<bool>> { }
}
