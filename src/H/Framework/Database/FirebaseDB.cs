/*
 * Sets the default Firebase app's editor database URL from Init while dbInitialized is false.
 */
namespace H.Framework.Database
{
    using Firebase;
    using Firebase.Unity.Editor;
    using UnityEngine;
    using Firebase.Database;


    public class FirebaseDB : MonoBehaviour, IDatabaseService
    {
        bool dbInitialized = false;

        public void Init(string url) {
            if (!dbInitialized) {
                // FirebaseApp.DefaultInstance creates the default app if none exists yet.
                FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, url);
            }
        }
    }
}
