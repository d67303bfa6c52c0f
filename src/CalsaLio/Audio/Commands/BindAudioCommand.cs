/*
 * Registers the audio settings and the audio player as single shared instances across contexts, so
 * every injection point, HApi included, gets the same mixer state and pooled sources.
 */
using CalsaLio.Audio.API;
using CalsaLio.Audio.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    public class BindAudioCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IAudioSettingsModel>()
                .To<AudioSettingsModel>()
                .ToSingleton()
                .CrossContext();
            
            injectionBinder.Bind<IAudioPlayerModel>()
                .To<AudioPlayerModel>()
                .ToSingleton()
                .CrossContext();
        }
    }
}
