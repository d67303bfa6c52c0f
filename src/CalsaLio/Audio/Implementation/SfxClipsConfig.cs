/*
 * Asset listing sound effect entries and offering them as a dictionary keyed by SfxType.
 */
#region

using System.Collections.Generic;
using CalsaLio.Audio.API;
using UnityEngine;

#endregion

namespace CalsaLio.Audio.Implementation
{
    [CreateAssetMenu(fileName = "SfxClipsConfig", menuName = "CalsaLio/Audio/SfxClipsConfig", order = 1)]
    public class SfxClipsConfig : ScriptableObject
    {
        #region Sfx dictionary

        [SerializeField]
        private List<SfxData> sfxClips;

        private Dictionary<SfxType, SfxData> sfxDictionary;

        public Dictionary<SfxType, SfxData> SfxDictionary
        {
            get
            {
                // Built once on first access, so later edits to the list are not picked up. For a
                // repeated type the first entry wins and the later one only logs a warning: two
                // Tap entries keep the first entry's clip.
                if (sfxDictionary == null)
                {
                    sfxDictionary = new Dictionary<SfxType, SfxData>();
                    foreach (var entry in sfxClips)
                    {
                        if (sfxDictionary.ContainsKey(entry.type))
                            Debug.LogWarningFormat(this, "Sfx: {0} is already loaded", entry.type);
                        else
                            sfxDictionary.Add(entry.type, entry);
                    }
                }

                return sfxDictionary;
            }
        }

        #endregion
    }
}
