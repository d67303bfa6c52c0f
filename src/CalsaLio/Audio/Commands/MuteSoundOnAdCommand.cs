/*
 * Mutes music and records the prior music setting for RestoreSoundAfterAdCommand.
 */
namespace CalsaLio.Audio.Commands
{
    public class MuteSoundOnAdCommand : HAdSoundCommand
    {
        public override void Execute()
        {
            DisableMusic();
        }
    }
}
