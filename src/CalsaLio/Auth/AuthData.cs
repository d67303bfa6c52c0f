/*
 * Payload of the authentication signal: the previous and the new user ID plus the provider name.
 * OFFLINE_UID serves as both ID and provider when online sign-in fails.
 */
namespace CalsaLio.Auth
{
    public class AuthData
    {
        public const string OFFLINE_UID = "offline";
        
        public readonly string oldUID;
        public readonly string newUID;
        public readonly string authProvider;
        
        public AuthData(string oldUID, string newUID, string authProvider)
        {
            this.oldUID = oldUID;
            this.newUID = newUID;
            this.authProvider = authProvider;
        }
    }
}
