/*
 * Command that initialises the injected profile model by calling its Init.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile
{
    public class InitProfileCommand : HCommand
    {
        [Inject] private IProfileModel profile;

        public override void Execute()
        {
            profile.Init();
        }
    }
}
