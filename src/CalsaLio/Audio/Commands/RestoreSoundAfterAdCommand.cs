/*
 * Sets music back to the setting recorded by the last DisableMusic call, without saving it.
 */
namespace CalsaLio.Audio.Commands
{
    public class RestoreSoundAfterAdCommand : HAdSoundCommand
    {
        public override void Execute()
        {
            RestoreMusic();
        }
    }
}
