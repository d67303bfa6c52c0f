/*
 * Lazily gets and caches the FirebaseDatabase for HFirebaseApp's app, so HFirebaseApp.Create must
 * run before first access.
 */
namespace CalsaLio.Firebase
{
    public static class HFirebaseDatabase
    {
        private static global::Firebase.Database.FirebaseDatabase instance;

        public static global::Firebase.Database.FirebaseDatabase Instance
        {
            get
            {
                return instance ?? (instance = global::Firebase.Database.FirebaseDatabase.GetInstance(HFirebaseApp.Instance));
            }
        }
    }
}
