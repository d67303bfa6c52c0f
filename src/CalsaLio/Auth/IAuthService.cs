/*
 * Contract for sign-in state, with user ID, authenticated flag and current provider, plus sign-in,
 * Facebook sign-in, sign-out and a signal.
 */
namespace CalsaLio.Auth
{
    public interface IAuthService
    {
        OnAuthenticateSignal OnAuthenticate { get; }
        string UserID { get; }
        bool IsAuthenticated { get; }
        string CurrentAuthProvider { get; }

        void Init();
        void SignIn();
        void SignInWithFacebook();
        void SignOut();
    }
}
