/*
 * Tracks the current user ID on top of Firebase authentication and announces changes through
 * OnAuthenticate. Init creates the anonymous provider that SignIn relies on, so Init must run
 * first. SignIn reuses an existing Firebase user with the saved provider name, or else signs in
 * anonymously, where failure yields the offline ID. Every outcome passes through HandleNewUID,
 * which saves the provider name and dispatches only when the ID differs from the previous one.
 */
using CalsaLio.Firebase;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Auth
{
    [UsedImplicitly]
    public class AuthService: IAuthService
    {
        #region Constants

        private const string AUTH_PROVIDER_PLAYER_PREF = "CalsaLio.Auth.authProvider";

        #endregion

        #region Fields

        private IAuthProviderService anonProvider;
        private IAuthProviderService fbProvider;
        
        /// <summary>
        /// Starts empty, so the first HandleNewUID dispatches with an empty old ID.
        /// </summary>
        private string uid = string.Empty;

        #endregion

        #region Properties

        [Inject]
        public OnAuthenticateSignal OnAuthenticate { get; private set; }

        public string UserID => uid;

        public bool IsAuthenticated => HFirebaseAuth.Instance.CurrentUser != null;
        
        public string CurrentAuthProvider
        {
            // Persisted in player prefs, so the name outlives the session; it is empty until first
            // set.
            get => HPlayerPrefs.GetString(AUTH_PROVIDER_PLAYER_PREF, string.Empty);
            private set => HPlayerPrefs.SetString(AUTH_PROVIDER_PLAYER_PREF, value);
        }

        #endregion

        #region IAuthService INTERFACE

        public void Init()
        {
            Debug.Log("[Auth] Initializing...");
            anonProvider = new AnonymousAuthProviderService();
        }
        
        public void SignIn()
        {
            // An existing Firebase user is used directly, without going through the anonymous
            // provider.
            if (IsAuthenticated)
                HandleNewUID(HFirebaseAuth.Instance.CurrentUser.UserId, CurrentAuthProvider);
            else SignInAnonymous();
        }
        
        public void SignInWithFacebook()
        {
            Debug.LogError("[Auth] Facebook auth functionality is not ready and is disabled right now.");
        }

        public void SignOut()
        {
            Debug.Log("[Auth] Sign out.");
            HFirebaseAuth.Instance.SignOut();
        }

        #endregion

        #region Work methods

        #region SignIn

        private void SignInAnonymous()
        {
            Debug.Log("[Auth] Sign in anonymous.");
            anonProvider.SignIn(OnAnonymousSuccess, OnAnonymousError);
        }

        #endregion

        #region Callbacks

        #region Anonymous Callbacks

        private void OnAnonymousSuccess(global::Firebase.Auth.FirebaseUser user)
        {
            Debug.Log("[Auth] Anonymous sign in success.");
            HandleNewUID(user.UserId, "anonymous");
        }

        private void OnAnonymousError()
        {
            Debug.LogWarning("[Auth] Anonymous sign in error.");
            // The provider keeps retrying, so a later success moves the ID from offline to the
            // Firebase ID and dispatches again with oldUID set to offline.
            HandleNewUID(AuthData.OFFLINE_UID, AuthData.OFFLINE_UID);
        }

        #endregion

        #region Facebook Callbacks

        private void OnFacebookSuccess(global::Firebase.Auth.FirebaseUser user)
        {
            Debug.Log("[Auth] Facebook sign in success.");
            HandleNewUID(user.UserId, "facebook");
        }

        private void OnFacebookError()
        {
            Debug.LogWarning("[Auth] Facebook sign in error.");
        }

        #endregion

        #endregion

        #region Misc

        private void HandleNewUID(string newUID, string authProvider)
        {
            var oldUID = uid;
            CurrentAuthProvider = authProvider;
            uid = newUID;
            // Example: a repeated SignIn for the same user rewrites the provider name but
            // dispatches nothing.
            if (uid != oldUID)
            {
                Debug.LogFormat("[Auth] User authenticated. UID: {0}, providerID: {1}.", uid, IsAuthenticated ? HFirebaseAuth.Instance.CurrentUser.ProviderId : AuthData.OFFLINE_UID);
                OnAuthenticate.Dispatch(new AuthData(oldUID, uid, authProvider));
            }
        }
        #endregion

        #endregion
    }
}
