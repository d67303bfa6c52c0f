/*
 * Asset listing the customisation options, indexed by item IDs from the save data. Item IDs are
 * 1-based numeric strings turned into 0-based list indices. Each lookup reads the current
 * selection fresh from the game state controller. The skin index serves both the laying-cat sprite
 * list here and the sprite mesh frames in SkinCustomisation.
 */
using System.Collections.Generic;
using H.Games.Slings.CoreModules;
using SubjectNerd.Utilities;
using UnityEngine;

namespace H.Games.Slings.Customisation {

    [CreateAssetMenu(fileName = "SlingsCustomisation.asset", menuName = "Dorrania/Slings/SlingsCustomisation")]
    public class SlingsCustomisation : ScriptableObject {

        [SerializeField, Reorderable("Background")] private List<BackgroundCustomisationData> backgrounds;
        [SerializeField, Reorderable("Baskets")] private List<BasketCustomisationData> baskets;
        [SerializeField, Reorderable("Cat")] private List<Sprite> layingCat;

        private BackgroundCustomisationData GetBackground(int idx) => backgrounds[idx];
        private BasketCustomisationData GetBasket(int idx) => baskets[idx];
        /// <summary>
        /// For example, "3" becomes index 2. A non-numeric ID throws on parsing, and "0" gives -1,
        /// which the list lookup rejects.
        /// </summary>
        private int GetItemId(string itemId) => int.Parse(itemId) - 1;

        public BasketCustomisationData GetCurrentBasketData() {
            string gamestateBasketId = GamestateController.Instance.Gamestate.GetCurrentBasket;
            return GetBasket(GetItemId(gamestateBasketId));
        }

        public BackgroundCustomisationData GetCurrentBackgroundData() {
            string gamestateBackgroundId = GamestateController.Instance.Gamestate.GetCurrentBackground;
            return GetBackground(GetItemId(gamestateBackgroundId));
        }

        public Sprite GetCurrentLayingCatSprite() {
            return layingCat[GetCurrentSkinIndex()];
        }

        public int GetCurrentSkinIndex() {
            string gamestateSkinId = GamestateController.Instance.Gamestate.GetCurrentSkin;
            return GetItemId(gamestateSkinId);
        }

    }

}
