/*
 * Contract for one sign-in route that hands over a FirebaseUser or calls onError.
 */
using Firebase.Auth;
using UnityEngine.Events;

namespace CalsaLio.Auth
{
    public interface IAuthProviderService
    {
        void SignIn(UnityAction<FirebaseUser> onSuccess, UnityAction onError);
    }
}
