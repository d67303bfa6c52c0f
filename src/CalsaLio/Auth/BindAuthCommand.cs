/*
 * Registers AuthService as the single shared auth service across contexts.
 */
using CalsaLio.Strange;

namespace CalsaLio.Auth
{
    public class BindAuthCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IAuthService>()
                .To<AuthService>()
                .ToSingleton()
                .CrossContext();
        }
    }
}
