/*
 * Consent window whose back key counts as declining the ads policy, reporting false instead of
 * just hiding.
 */
using CalsaLio.Utils.Extensions;
using UnityEngine.Events;

namespace CalsaLio.GDPR
{
    public class AdsPolicyWindow : GDPRWindow
    {
        public UnityAction<bool> OnAdsPolicyButtonClicked;

        protected override void OnBackButtonPress()
        {
            OnAdsPolicyButtonClicked.Dispatch(false);
        }
    }
}
