/*
 * Holds the message templates and identifiers used by the Firebase and Facebook auth code, as
 * static strings.
 */
namespace H.Framework.Auth
{
    public static class FirebaseAuthConst
    {
        /// <summary>
        /// These templates take the underlying message at {0} and are meant for string.Format.
        /// </summary>
        public static string FIREBASE_WARN_FAULTED = "Firebase Warning: Firebase Auth faulted. Warning message: {0}";
        public static string FIREBASE_WARN_CANCELED = "Firebase Warning: Firebase Auth canceled. Warning message: {0}";
        public static string FIREBASE_ERR_FAULTED = "Firebase Error: Firebase Auth faulted. Error message: {0}";
        public static string FIREBASE_ERR_CANCELED = "Firebase Error: Firebase Auth canceled. Error message: {0}";

        public static string FACEBOOK_WARN_FAULTED = "Firebase Warning: FACEBOOK Auth faulted. Warning message: {0}";
        public static string FACEBOOK_WARN_CANCELED = "Firebase Warning: FACEBOOK Auth canceled. Warning message: {0}";

        /// <summary>
        /// A plain message with no placeholder.
        /// </summary>
        public static string FB_USER_ALREADY_LINKED = "This credential is already associated with a different user account";

        /// <summary>
        /// Firebase provider identifier for Facebook credentials.
        /// </summary>
        public static string FB_PROVIDER_ID = "facebook.com";
    }
}
