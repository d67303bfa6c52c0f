/*
 * Auth service that never contacts Firebase: Init sets the offline ID as both user ID and provider
 * and immediately dispatches OnAuthenticate with an empty old ID, while sign-in and sign-out do
 * nothing. IsAuthenticated stays false throughout.
 */
using CalsaLio.Firebase;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Auth
{
    [UsedImplicitly]
    public class NullAuthService: IAuthService
    {
        #region Properties

        [Inject]
        public OnAuthenticateSignal OnAuthenticate { get; private set; }

        public string UserID { get; private set; }

        public bool IsAuthenticated { get; private set; }
        public string CurrentAuthProvider { get; private set; }

        #endregion

        #region IAuthService INTERFACE

        public void Init()
        {
            UserID = AuthData.OFFLINE_UID;
            CurrentAuthProvider = AuthData.OFFLINE_UID;
            OnAuthenticate.Dispatch(new AuthData(string.Empty, UserID, CurrentAuthProvider));
        }
        
        public void SignIn()
        {
            //ignore
        }

        public void SignInWithFacebook()
        {
            //ignore
        }

        public void SignOut()
        {
            //ignore
        }

        #endregion
    }
}
