/*
 * Signs in to Firebase anonymously and reports the result through callbacks stored by SignIn. An
 * existing Firebase user is reported at once; otherwise an anonymous sign-in task starts, and its
 * continuation, OnAuth, reports success with the new user. On failure it both reports the error
 * and schedules another attempt after 5 seconds, so OnError can later be followed by OnSuccess,
 * and attempts repeat until one succeeds.
 */
using System.Collections;
using System.Threading.Tasks;
using CalsaLio.Firebase;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using Firebase.Auth;

namespace CalsaLio.Auth
{
    public class AnonymousAuthProviderService : IAuthProviderService
    {
        private const float SIGN_IN_RETRY_DELAY = 5f;
        
        #region IAuthProvider
        public void SignIn(UnityAction<FirebaseUser> onSuccess, UnityAction onError)
        {
            // A later SignIn replaces the callbacks, so pending retries report to the newest ones.
            OnSuccess = onSuccess;
            OnError = onError;
            InternalSignIn();
        }
        #endregion

        #region Callbacks

        private UnityAction<FirebaseUser> OnSuccess { get; set; }

        private UnityAction OnError { get; set; }

        #endregion

        #region Methods

        private void InternalSignIn()
        {
            if (HFirebaseAuth.Instance.CurrentUser != null)
            {
                OnSuccess.Dispatch(HFirebaseAuth.Instance.CurrentUser);
            }
            else
            {
                HFirebaseAuth.Instance.SignInAnonymouslyAsync()
                    .ContinueWith(OnAuth);
            }
        }

        private void OnAuth(Task<FirebaseUser> task)
        {
            if (task.IsFaulted || task.IsCanceled)
            {
                CoroutineManager.StartCoroutine(SignInAnonymouslyDelayed(SIGN_IN_RETRY_DELAY));
                OnError.Dispatch();
            }
            else
            {
                OnSuccess.Dispatch(task.Result);
            }
        }
        
        private IEnumerator SignInAnonymouslyDelayed(float delay)
        {
            yield return new WaitForSeconds(delay);
            InternalSignIn();
        }
        #endregion
    }
}
