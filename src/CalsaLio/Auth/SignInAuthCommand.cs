/*
 * Starts sign-in on the bound auth service; for AuthService, InitAuthCommand must have run first.
 */
using CalsaLio.Strange;

namespace CalsaLio.Auth
{
    public class SignInAuthCommand : HCommand
    {
        [Inject]
        private IAuthService auth;

        public override void Execute()
        {
            auth.SignIn();
        }
    }
}
