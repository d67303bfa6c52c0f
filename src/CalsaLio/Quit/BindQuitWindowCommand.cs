/*
 * Gives every CloseApplicationButton two mediators: one that quits the application on click, and
 * HButtonSoundMediator, which plays the tap sound.
 */
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Quit {
    public class BindQuitWindowCommand : HBindCommand {
        public override void Execute() {
            mediationBinder.BindView<CloseApplicationButton>()
                .ToMediator<CloseApplicationButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
