/*
 * Button that reports acceptance of the ads policy by dispatching true through the linked window's
 * click callback.
 */
using UnityEngine;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.GDPR
{
    public class AdsPolicyAccept : GDPRButton
    {
        [SerializeField] private AdsPolicyWindow adsPolicyWindow;

        protected override void Click()
        {
            adsPolicyWindow.OnAdsPolicyButtonClicked.Dispatch(true);
        }
    }
}
