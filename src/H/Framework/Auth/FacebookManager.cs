/*
 * Drives the Facebook login flow through a single persistent, lazily created instance. A sign-in
 * request stores success and error callbacks and then either logs in right away or first starts
 * Facebook SDK initialization. In the second case, the init callback starts the same login. The
 * login result either reports the error and shows an error window, or passes the access token
 * string to the success callback.
 */
using Facebook.Unity;
using H.Common;
using H.Framework.Utils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace H.Framework.Auth
{
    internal class FacebookManager : MonoBehaviour
    {
        /// <summary>
        /// Shared by the static methods. It is created once and kept across scene loads.
        /// </summary>
        private static FacebookManager instance;
        private UnityAction<string> onFBSignInHandler;
        private UnityAction<string> onFBSignInErrorHandler;

        /// <summary>
        /// Each call replaces the stored handlers, so only the latest request's callbacks receive
        /// the result. When the SDK is not yet initialized, login happens later from HandleInit.
        /// </summary>
        internal static void SignInFacebook(UnityAction<string> errorHandler, UnityAction<string> onFacebookSignInHandler = null)
        {
            Init();
            instance.onFBSignInHandler = onFacebookSignInHandler;
            instance.onFBSignInErrorHandler = errorHandler;

            if (instance.IsFBInitialized())
            {
                var permissions = new List<string>();
                permissions.Add("public_profile");
                permissions.Add("email");
                permissions.Add("user_friends");
                FB.LogInWithReadPermissions(permissions, instance.HandleLogInResult);
            }
        }

        /// <summary>
        /// The instance lives on its own GameObject, marked with DontDestroyOnLoad.
        /// </summary>
        private static void Init()
        {
            if (instance == null)
            {
                GameObject go = new GameObject("FacebookAuthorizer");
                instance = go.AddComponent<FacebookManager>();
                go.AddComponent<DontDestroyOnLoad>();
            }
        }

        /// <summary>
        /// Querying has a side effect: a false result means initialization has just been started,
        /// and HandleInit will continue the login.
        /// </summary>
        internal bool IsFBInitialized()
        {
            if (!FB.IsInitialized)
            {
                FB.Init(HandleInit, HandleHideUnity);
                return false;
            }
            else
            {
                FB.ActivateApp();
                return true;
            }
        }

        public static void SignOutFacebook()
        {
            if (FB.IsLoggedIn)
            {
                FB.LogOut();
            }
        }

        /// <summary>
        /// Runs after FB.Init completes and asks for the same three read permissions as the direct
        /// path.
        /// </summary>
        private void HandleInit()
        {
            FB.ActivateApp();
            var permissions = new List<string>();
            permissions.Add("public_profile");
            permissions.Add("email");
            permissions.Add("user_friends");
            FB.LogInWithReadPermissions(permissions, instance.HandleLogInResult);
        }

        /// <summary>
        /// Cancel and error take the same route: both log, notify the error handler and open an
        /// error window. On success the token is passed only when a success handler was given.
        /// Otherwise the result is dropped.
        /// </summary>
        private void HandleLogInResult(ILoginResult result)
        {
            if (result.Cancelled)
            {
                Debug.LogErrorFormat("Facebook log in canceled. Exception: {0}", result.Error);
                onFBSignInErrorHandler.DispatchHandler(result.Error);
                HCommon.Windows.OpenError("Facebook Error", FirebaseAuthService.FB_SIGNIN_ERROR, null, () => { });
            }
            else if (IsFBLogInError(result))
            {
                Debug.LogErrorFormat("Facebook login finished with error: {0}", result.Error);
                onFBSignInErrorHandler.DispatchHandler(result.Error);
                HCommon.Windows.OpenError("Facebook Error", FirebaseAuthService.FB_SIGNIN_ERROR, null, () => { });
            }
            else if (onFBSignInHandler != null)
            {
                onFBSignInErrorHandler = null; // because success;
                onFBSignInHandler(result.AccessToken.TokenString);
            }
        }

        /// <summary>
        /// Counts as an error only when Error is not the empty string and no access token came
        /// back. A null Error with a null token also counts as an error.
        /// </summary>
        private static bool IsFBLogInError(ILoginResult result)
        {
            return result.Error != string.Empty && result.AccessToken == null;
        }

        /// <summary>
        /// Game time stops while the Facebook UI hides Unity and resumes when Unity is shown again.
        /// </summary>
        private void HandleHideUnity(bool isUnityShown)
        {
            if (isUnityShown)
            {
                Time.timeScale = 1;
            }
            else
            {
                Time.timeScale = 0;
            }
        }

    }
}
