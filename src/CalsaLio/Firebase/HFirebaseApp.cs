/*
 * Holds the one named FirebaseApp: Create builds it from config options, and Instance hands it to
 * HFirebaseAuth and HFirebaseDatabase, so Create must run first.
 */
using UnityEngine;

namespace CalsaLio.Firebase
{
    public static class HFirebaseApp
    {
        private const string DORRANIA_BLAST_APP = "huuugeblast";
        
        private static global::Firebase.FirebaseApp instance;

        public static void Create(FirebaseConfig config)
        {
            // A second Create logs an error and keeps the first app, ignoring the new config.
            if (instance != null)
            {
                Debug.LogError("[Firebase] FirebaseApp already exists.");
                return;
            }

            instance = global::Firebase.FirebaseApp.Create(config.GetFirebaseAppOptions(), DORRANIA_BLAST_APP);
        }

        public static global::Firebase.FirebaseApp Instance
        {
            get
            {
                // Logs but still returns null, so callers before Create get null.
                if (instance == null)
                    Debug.LogError("[Firebase] FirebaseApp is null. It needs to be created first using HFirebaseApp.Create().");
                
                return instance;
            }
        }
    }
}
