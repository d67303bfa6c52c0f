/*
 * Public entry point for sign-in, backed by a FirebaseAuthService component. That component is
 * added to this GameObject the first time any member is used. At that moment the public callback
 * fields are subscribed to the service's events. Sign-in calls, user data and status flags then
 * pass straight through to the service.
 */
using UnityEngine;
using UnityEngine.Events;

namespace H.Framework.Auth
{
    public class AuthModule : MonoBehaviour
    {
        private IAuthService authService;

        /// <summary>
        /// Assign these before the first call to any member. Their current values are subscribed
        /// once, when the service is created, so later reassignment does not reach the service.
        /// </summary>
        public UnityAction onSignIn;
        public UnityAction<bool> onFBSignIn;
        public UnityAction<string> onFBMerge;
        public UnityAction onSignOut;
        public UnityAction<string> onSignInError;
        public UnityAction<string> onoSignInFromOffline;

        /// <summary>
        /// Lazy accessor: the first read creates and wires the service.
        /// </summary>
        private IAuthService AuthService
        {
            get
            {
                InitializeModule();
                return authService;
            }
        }

        private void InitializeModule()
        {
            if (authService == null)
            {
                authService = gameObject.AddComponent<FirebaseAuthService>();
                authService.OnSignIn += onSignIn;
                authService.OnSignInFB += onFBSignIn;
                authService.OnFBMerge += onFBMerge;
                authService.OnSignOut += onSignOut;
                // Facebook and anonymous sign-in errors both go to the same onSignInError handler.
                authService.OnSignInFBError += onSignInError;
                authService.OnSignInAnonError += onSignInError;
                authService.OnSignInFromOffline += onoSignInFromOffline;
            }
        }

        public void SignIn()
        {
            AuthService.SignIn();
        }

        public void SignInAnon()
        {
            AuthService.SignInAnon();
        }

        public void SignInFacebook()
        {
            AuthService.SignInWithFacebook();
        }

        public void SignOut()
        {
            AuthService.SignOut();
        }

        public void DeleteUser()
        {
            AuthService.DeleteUser();
        }

        public IUser CurrentUser
        {
            get
            {
                return AuthService.CurrentUser;
            }
        }

        public bool IsFBAuthenticated
        {
            get
            {
                return AuthService.IsFacebookAuthenticated;
            }
        }

        public bool IsOffline
        {
            get
            {
                return AuthService.IsOffline;
            }
        }
    }
}
