/*
 * Runs the bound auth service's Init, which must precede SignInAuthCommand.
 */
using CalsaLio.Strange;

namespace CalsaLio.Auth
{
    public class InitAuthCommand : HCommand
    {
        [Inject]
        private IAuthService auth;

        public override void Execute()
        {
            auth.Init();
        }
    }
}
