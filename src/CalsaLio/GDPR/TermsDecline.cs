/*
 * Button on the GDPR screen that, when clicked, raises OnPolicyDeclined through the Dispatch
 * extension to whoever subscribed.
 */
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine.Events;

namespace CalsaLio.GDPR
{
    public class TermsDecline : GDPRButton
    {
        public event UnityAction OnPolicyDeclined;
        
        protected override void Click()
        {
            OnPolicyDeclined.Dispatch();
        }
    }
}
