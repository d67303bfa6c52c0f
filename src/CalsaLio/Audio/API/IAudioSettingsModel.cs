/*
 * Contract for toggling effects and music; save is true unless a caller passes false.
 */
namespace CalsaLio.Audio.API
{
    public interface IAudioSettingsModel
    {
        void Init();
        void SwitchSfx(bool mode, bool save = true);
        void SwitchMusic(bool mode, bool save = true);
        bool SfxEnabled { get; }
        bool MusicEnabled { get; }
    }
}
