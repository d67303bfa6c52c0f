/*
 * Runs the settings model's Init, which loads the mixer config and applies the saved sound
 * switches; the settings model must not be used before this.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    public class InitAudioCommand : HCommand
    {
        [Inject]
        private IAudioSettingsModel audioSettingsModel;
        
        public override void Execute()
        {
            audioSettingsModel.Init();
        }
    }
}
