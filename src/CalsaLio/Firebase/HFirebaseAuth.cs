/*
 * Lazily gets and caches the FirebaseAuth for HFirebaseApp's app, so HFirebaseApp.Create must run
 * before first use.
 */
namespace CalsaLio.Firebase
{
    public static class HFirebaseAuth
    {
        private static global::Firebase.Auth.FirebaseAuth instance;

        public static global::Firebase.Auth.FirebaseAuth Instance
        {
            get
            {
                return instance ?? (instance = global::Firebase.Auth.FirebaseAuth.GetAuth(HFirebaseApp.Instance));
            }
        }
    }
}
