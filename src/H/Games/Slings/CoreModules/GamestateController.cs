/*
 * Single access point between the game and the shared services for save, shop, windows and
 * leaderboards. Gamestate fetches the save data from the save service on every read. Currency
 * calls are passed straight through, and a failed spend opens the in-game shop. A best score is
 * stored and posted to the leaderboard only when it is strictly higher. Vanity-item clicks set the
 * chosen background, basket or skin and raise the matching action for the customisation components
 * to redraw, then save.
 */
using H.Common;
using H.Games.Slings.Configs;
using H.Games.Slings.Utilities;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Slings.CoreModules
{
    public class GamestateController : SlingsSingleton<GamestateController>
    {
        public UnityAction OnBackgroundChanged;
        public UnityAction OnBasketChanged;
        public UnityAction OnSkinChanged;
        /// <summary>
        /// Set by OnApplicationQuit so that OnDestroy can tell a quit from an ordinary destroy.
        /// </summary>
        private bool isQuitting;

        public SlingsSaveData Gamestate => HCommon.Save.GetGameSave<SlingsSaveData>();

        private void Start()
        {
            // Subscribed in Start, so a vanity click before Start is not handled here.
            HCommon.Windows.OnVanityItemButtonClick += OnChooseItem;
        }

        public long GetSoftCurrency() => HCommon.Shop.GetSoftCurrency();

        public bool TryAddSoftCurrency(long amount) => HCommon.Shop.TryAddSoftCurrency(amount);

        /// <summary>
        /// Returns false and opens the shop when the shop service refuses the removal.
        /// </summary>
        public bool TryConsumeSoftCurrency(int amount)
        {
            bool result = HCommon.Shop.TryRemoveSoftCurrency(amount);

            if (!result)
            {
                HCommon.Windows.OpenInGameShop();
            }

            return result;
        }
        
        /// <summary>
        /// Only strictly higher scores count. With a best of 10, a score of 10 returns false and 11
        /// saves and posts 11.
        /// </summary>
        public bool TrySetBestScore(long score)
        {
            SlingsSaveData gamestate = Gamestate;
            if (score > gamestate.GetBestScore())
            {
                gamestate.SetBestScore(score, true);
                Save(gamestate);
                HCommon.Leaderboards.SetScoreDefault(score);
                return true;
            }

            return false;
        }

        public bool IsBestScore(long score) => score > Gamestate.GetBestScore();
        public long GetBestScore() => Gamestate.GetBestScore();
        
        /// <summary>
        /// Matches the category by Equals on itemCategory, so a null category throws. An unknown
        /// category throws before anything is saved.
        /// </summary>
        private void OnChooseItem(string itemCategory, string itemId)
        {
            if (itemCategory.Equals(Gamestate.BackgroundsCategory))
            {
                Gamestate.SetCurrentBackground(itemId);
                OnBackgroundChanged();
            }
            else if (itemCategory.Equals(Gamestate.BasketsCategory))
            {
                Gamestate.SetCurrentBasket(itemId);
                OnBasketChanged();
            }
            else if (itemCategory.Equals(Gamestate.SkinCategory))
            {
                Gamestate.SetCurrentSkin(itemId);
                OnSkinChanged();
            }
            else
            {
                throw new Exception(string.Format("Wrong category ({0}) or item ID ({1}).", itemCategory, itemId));
            }
            Save(Gamestate);
        }
        
        public void Save(SlingsSaveData gamestate) => HCommon.Save.SaveGame(gamestate, false);

        private void OnApplicationQuit()
        {
            isQuitting = true;
        }

        /// <summary>
        /// Unity calls OnApplicationQuit before destroying objects on quit. In that case the
        /// unsubscribe and the clearing of the three actions are skipped, and they run only for a
        /// destroy outside quitting.
        /// </summary>
        private void OnDestroy()
        {
            if (!isQuitting)
            {
                HCommon.Windows.OnVanityItemButtonClick -= OnChooseItem;
                OnBackgroundChanged = null;
                OnBasketChanged = null;
                OnSkinChanged = null;
            }
        }
    }
}
