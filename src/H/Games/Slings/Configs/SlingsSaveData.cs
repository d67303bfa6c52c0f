/*
 * Saves Slings player data on top of the common game save: the chosen background, basket and skin
 * item ids, each starting at "1". The selections are reported per category through
 * GetSelectedVanityItems, and MergeSave combines another save by best score only. The save is
 * marked non-local, and SaveLocally writes it through the common save service.
 */
using H.Common;
using System.Collections.Generic;
using UnityEngine;

namespace H.Games.Slings.Configs
{
    [CreateAssetMenu(fileName = "SlingsGameSave.asset", menuName = "Dorrania/Save/SlingsGameSave")]
    [System.Serializable]
    public class SlingsSaveData : GameSaveData
    {
        /// <summary>
        /// Category keys shared by the property getters and GetSelectedVanityItems.
        /// </summary>
        private const string BACKGROUNDS_CATEGORY = "Backgrounds";
        private const string BASKETS_CATEGORY = "Baskets";
        private const string SKIN_CATEGORY = "Skins";

        [SerializeField] private string currentBackground = "1";
        [SerializeField] private string currentBasket = "1";
        [SerializeField] private string currentSkin = "1";

        public string BackgroundsCategory => BACKGROUNDS_CATEGORY;
        public string BasketsCategory => BASKETS_CATEGORY;
        public string SkinCategory => SKIN_CATEGORY;

        public string GetCurrentBasket => currentBasket;
        public string GetCurrentBackground => currentBackground;
        public string GetCurrentSkin => currentSkin;

        public void SetCurrentBackground(string itemId) {
            currentBackground = itemId;
        }

        public void SetCurrentBasket(string itemId) {
            currentBasket = itemId;
        }

        public void SetCurrentSkin(string itemId) {
            currentSkin = itemId;
        }

        /// <summary>
        /// Builds a new dictionary on each call, with one single-item list per category, so callers
        /// can change it without touching the saved ids.
        /// </summary>
        public override Dictionary<string, List<string>> GetSelectedVanityItems() {
            return new Dictionary<string, List<string>>() {
                {BACKGROUNDS_CATEGORY, new List<string>(){currentBackground} },
                {BASKETS_CATEGORY, new List<string>(){currentBasket} },
                {SKIN_CATEGORY, new List<string>(){currentSkin} }
            };
        }

        public override void MergeSave(AbstractSaveData mergeWith) {
            if (mergeWith == null) {
                return;
            }
            // The cast throws if mergeWith is a different save type.
            SlingsSaveData mergeSave = (SlingsSaveData)mergeWith;
            if (mergeSave == null) {
                return;
            }
            // Only the best score is merged, keeping the higher of the two; the item selections in
            // mergeWith are ignored.
            SetBestScore((long)Mathf.Max(GetBestScore(), mergeSave.GetBestScore()), false);
        }

        public override bool IsLocal => false;
        public override void SaveLocally() {
            // Passes this save to SaveGame with the flag set to true.
            HCommon.Save.SaveGame<SlingsSaveData>(this, true);
        }
    }
}
