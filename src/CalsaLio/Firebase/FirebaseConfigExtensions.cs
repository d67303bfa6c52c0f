/*
 * Turns a FirebaseConfig into Firebase AppOptions for HFirebaseApp.Create by copying the URL, API
 * key and project ID from its production entry.
 */
using System;

namespace CalsaLio.Firebase
{
    public static class FirebaseConfigExtensions
    {
        public static global::Firebase.AppOptions GetFirebaseAppOptions(this FirebaseConfig config)
        {
            return GetFirebaseAppOptions(config.production);
        }

        private static global::Firebase.AppOptions GetFirebaseAppOptions(FirebaseProjectConfig projectConfig)
        {
            return new global::Firebase.AppOptions
            {
                // new Uri throws on a null or malformed databaseURL, so a bad config value fails
                // app creation here.
                DatabaseUrl = new Uri(projectConfig.databaseURL),
                ApiKey = projectConfig.apiKey,
                ProjectId = projectConfig.projectID
            };
        }
    }
}
