/*
 * Holds the sfx and music on/off flags in memory, reading their saved values through HPlayerPrefs
 * once at construction. The setters always change the in-memory flag but write it back only when
 * save is true, so an unsaved change is lost the next time an AudioSwitch is built.
 */
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Audio.Implementation
{
    internal class AudioSwitch
    {
        #region Fields

        private bool sfxEnabled;
        private bool musicEnabled;

        private const string MUSIC_PLAYER_PREF = "CalsaLio.Audio.Music";
        private const string SFX_PLAYER_PREF = "CalsaLio.Audio.Sfx";

        #endregion

        #region Constructor

        public AudioSwitch()
        {
            // Both flags default to on when nothing has been saved yet.
            sfxEnabled = HPlayerPrefs.GetBool(SFX_PLAYER_PREF, true);
            musicEnabled = HPlayerPrefs.GetBool(MUSIC_PLAYER_PREF, true);
        }

        #endregion

        #region Work methods
        
        public bool GetSfxEnabled()
        {
            return sfxEnabled;
        }

        public void SetSfxEnabled(bool value, bool save)
        {
            sfxEnabled = value;
            if (save)
                HPlayerPrefs.SetBool(SFX_PLAYER_PREF, value);
        }

        public bool GetMusicEnabled()
        {
            return musicEnabled;
        }

        public void SetMusicEnabled(bool value, bool save)
        {
            musicEnabled = value;
            if (save) HPlayerPrefs.SetBool(MUSIC_PLAYER_PREF, value);
        }

        #endregion
    }
}
