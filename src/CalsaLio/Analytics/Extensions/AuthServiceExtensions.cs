/*
 * Turns the current auth provider into the user ID type reported to analytics, so anonymous
 * reports as online.
 */
using CalsaLio.Auth;

namespace CalsaLio.Analytics.Extensions
{
    public static class AuthServiceExtensions
    {
        public static string GetUserIDType(this IAuthService auth)
        {
            switch (auth.CurrentAuthProvider)
            {
                case "offline":
                    return "offline";
                case "anonymous":
                    return "online";
                case "facebook":
                    return "facebook";
            }

            // Any other provider, including null, yields the literal string NULL.
            return "NULL";
        }
    }
}
