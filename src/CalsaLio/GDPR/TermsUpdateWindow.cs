/*
 * Window asking the player to accept updated terms. It listens to its accept and decline buttons
 * and, on either choice, hides itself and reports the result through OnPolicyUpdate: true for
 * accept, false for decline. Handlers are attached in Start and detached in OnDestroy, so both
 * serialized button references must be set before Start runs.
 */
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.GDPR
{
    public class TermsUpdateWindow : GDPRWindow
    {
        [SerializeField] private TermsAccept accept;
        [SerializeField] private TermsDecline decline;
        
        public event UnityAction<bool> OnPolicyUpdate;

        private void Start()
        {
            accept.OnPolicyAccept += OnPolicyAccept;
            decline.OnPolicyDeclined += OnPolicyDecline;
        }

        /// <summary>
        /// The back button counts as declining, so the window reports false rather than staying
        /// open.
        /// </summary>
        protected override void OnBackButtonPress()
        {
            OnPolicyDecline();
        }

        private void OnPolicyAccept()
        {
            Hide();
            OnPolicyUpdate.Dispatch(true);
        }
        
        private void OnPolicyDecline()
        {
            Hide();
            OnPolicyUpdate.Dispatch(false);
        }

        private void OnDestroy()
        {
            accept.OnPolicyAccept -= OnPolicyAccept;
            decline.OnPolicyDeclined -= OnPolicyDecline;
        }
    }
}
