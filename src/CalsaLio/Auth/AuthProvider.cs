/*
 * String constants for sign-in provider names, with KEY as a separate namespaced identifier.
 */
namespace CalsaLio.Auth
{
    public static class AuthProvider
    {
        public const string KEY = "CalsaLio.Auth.authProvider";

        public const string OFFLINE = "offline";
        public const string ANONYMOUS = "anonymous";
        public const string FACEBOOK = "facebook";
    }
}
