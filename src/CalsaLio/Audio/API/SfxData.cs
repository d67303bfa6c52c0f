/*
 * One inspector-configured sound effect entry: the SfxType it serves, its clip, a delay in seconds
 * passed to PlayDelayed, and a volume limited to 0–1 in the editor.
 */
using System;
using UnityEngine;

namespace CalsaLio.Audio.API
{
    #region SFX

    public enum SfxType
    {
        Tap,
        Toggle,
        UntoggleToggle,
        OpenWindow,
        CloseWindow,
        Locked,
        CoinRewardIntro,
        CoinRewardExplode
    }

    [Serializable]
    public class SfxData
    {
        public SfxType type;
        public AudioClip clip;
        public float delay;
        
        [Range(0f, 1f)]
        public float volume = 1f;
    }

    #endregion
}
