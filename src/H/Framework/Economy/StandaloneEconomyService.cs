/*
 * Local IEconomyService that applies purchases directly to the PlayerGameWalletSave it holds, then
 * raises callbacks. SetupPlayerWallet must give it a wallet before BuyVanityItem is used.
 * OnSoftCurrencyUpdate is stored on the wallet itself, so listeners added to one wallet do not
 * carry over to a wallet set later. Hard currency calls only log a warning.
 */
namespace H.Framework.Economy
{
    using Common;
    using Config;
    using PlayerSave;
    using UnityEngine;
    using UnityEngine.Events;

    public class StandaloneEconomyService : MonoBehaviour, IEconomyService
    {
        private PlayerGameWalletSave gameWallet;

        private UnityAction<PlayerGameWalletSave> onGameWalletUpdate;
        public UnityAction<PlayerGameWalletSave> OnGameWalletUpdate
        {
            get
            {
                return onGameWalletUpdate;
            }

            set
            {
                onGameWalletUpdate = value;
            }
        }


        private UnityAction<string> onVanityItemBought;
        public UnityAction<string> OnVanityItemBought
        {
            get
            {
                return onVanityItemBought;
            }

            set
            {
                onVanityItemBought = value;
            }
        }


        /// <summary>
        /// When no wallet is held, CheckGameWallet asks HCommon.Save.SetupGameWallet for one; the
        /// accessor then reads gameWallet, which must be non-null by that point.
        /// </summary>
        public UnityAction<long> OnSoftCurrencyUpdate
        {
            get
            {
                CheckGameWallet();
                return gameWallet.OnCurrencyUpdate;
            }

            set
            {
                CheckGameWallet();
                gameWallet.OnCurrencyUpdate = value;
            }
        }


        private UnityAction onGameWalletSwitched;

        public UnityAction OnGameWalletSwitched
        {
            get => onGameWalletSwitched;

            set => onGameWalletSwitched = value;
        }

        private void CheckGameWallet()
        {
            if (gameWallet == null)
            {
                HCommon.Save.SetupGameWallet();
            }
        }

        /// <summary>
        /// Only logs a warning; the wallet is not touched.
        /// </summary>
        public void BuyHardCurrency(HardCurrencyShopItem itemToBuy)
        {
            Debug.LogWarning("Standalone games should not be able to buy HARD currency!!! Something went wrong...");
        }

        public void BuySoftCurrency(SoftCurrencyShopItem itemToBuy)
        {
            if (IAPServiceInitialized())
            {
            }

        }

        /// <summary>
        /// There is no balance check here; EconomyModule.BuyVanityItem does it. This removes Price
        /// through the wallet, adds the item id under category, then fires OnGameWalletUpdate
        /// before OnVanityItemBought.
        /// </summary>
        public void BuyVanityItem(VanityShopItem itemToBuy, string category)
        {
            gameWallet.RemoveCurrency(itemToBuy.Price);
            gameWallet.AddVanityItem(category, itemToBuy.ID);

            if (onGameWalletUpdate != null)
            {
                onGameWalletUpdate(gameWallet);
            }

            if (onVanityItemBought != null)
            {
                onVanityItemBought(itemToBuy.ID);
            }
        }

        public void SetIAPLocalizedPrice(SoftCurrencyShopItem item)
        {

        }

        public void SetIAPLocalizedPrice(HardCurrencyShopItem item)
        {
            Debug.LogWarning("Standalone games should not access data about hard currency!!! Something went wrong...");
        }

        /// <summary>
        /// Passing the wallet already held returns early, with no refresh and no
        /// OnGameWalletSwitched. A different wallet is stored, refreshed, and then announced.
        /// </summary>
        public void SetupPlayerWallet(PlayerGameWalletSave gameWallet)
        {
            if (this.gameWallet == gameWallet)
            {
                return;
            }

            this.gameWallet = gameWallet;
            this.gameWallet.RefreshWallet();

            if (onGameWalletSwitched != null)
            {
                onGameWalletSwitched();
            }
        }

        private bool IAPServiceInitialized()
        {
            return true;
        }

    }
}
