/*
 * Config asset holding two sets of Firebase project settings, sandbox and production, edited in
 * the inspector and read by FirebaseConfigExtensions.
 */
using CalsaLio.Config;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Firebase
{
    [System.Serializable]
    public class FirebaseProjectConfig
    {
        [UsedImplicitly] public string databaseURL;
        [UsedImplicitly] public string apiKey;
        [UsedImplicitly] public string projectID;
    }

    [CreateAssetMenu(fileName = "FirebaseConfig", menuName = "CalsaLio/FirebaseConfig")]
    public class FirebaseConfig: AbstractConfig
    {
        /// <summary>
        /// GetFirebaseAppOptions reads production; sandbox is not read there.
        /// </summary>
        public FirebaseProjectConfig sandbox;
        public FirebaseProjectConfig production;
    }
}
