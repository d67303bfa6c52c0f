/*
 * Button that saves terms consent before raising OnPolicyAccept, so listeners find the consent
 * already stored.
 */
using UnityEngine;
using UnityEngine.Events;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.GDPR
{
    public class TermsAccept : GDPRButton
    {
        public event UnityAction OnPolicyAccept;

        protected override void Click()
        {
            PlayerConsents.SetGDPRConsent();
            OnPolicyAccept.Dispatch();
        }
    }
}
