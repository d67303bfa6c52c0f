/*
 * Front end for the player's game wallet and purchases, which delegates to an IEconomyService it
 * creates as a StandaloneEconomyService on the same GameObject. Creating the service also
 * subscribes to HCommon.Config.OnConfigSet, so each config change reloads the wallet from
 * HCommon.Save and hands it to the service. Wallet reads use the locally held playerGameWallet,
 * which is null until SetupGameWallet or OnConfigSet runs. Purchase methods check affordability
 * here and leave the wallet changes to the service.
 */
namespace H.Framework.Economy
{
    using System.Collections.Generic;
    using Common;
    using Config;
    using PlayerSave;
    using UnityEngine;
    using UnityEngine.Events;

    public class EconomyModule : MonoBehaviour
    {
        public UnityAction OnNotEnaughCurrency;

        private List<SoftCurrencyShopItem> softCurrencyItems;

        private List<HardCurrencyShopItem> hardCurrencyItems;

        private PlayerGameWalletSave playerGameWallet;
        public PlayerGameWalletSave PlayerGameWallet => playerGameWallet;

        private IEconomyService economyService;

        /// <summary>
        /// Every event property and forwarding call goes through this getter, so touching any of
        /// them creates the service and the OnConfigSet subscription.
        /// </summary>
        private IEconomyService EconomyService
        {
            get
            {
                InitializeModule();
                return economyService;
            }
        }

        public UnityAction OnGameWalletSwitched
        {
            get => EconomyService.OnGameWalletSwitched;
            set => EconomyService.OnGameWalletSwitched = value;
        }

        public UnityAction<PlayerGameWalletSave> OnGameWalletUpdate
        {
            get => EconomyService.OnGameWalletUpdate;
            set => EconomyService.OnGameWalletUpdate = value;
        }

        public UnityAction<string> OnVanityItemBought
        {
            get => EconomyService.OnVanityItemBought;
            set => EconomyService.OnVanityItemBought = value;
        }

        public UnityAction<long> OnSoftCurrencyUpdate
        {
            get => EconomyService.OnSoftCurrencyUpdate;
            set => EconomyService.OnSoftCurrencyUpdate = value;
        }
        /// <summary>
        /// The subscription is made only together with the service's creation, so it is added once
        /// per module.
        /// </summary>
        public void InitializeModule()
        {
            if (economyService == null)
            {
                economyService = gameObject.AddComponent<StandaloneEconomyService>();
                HCommon.Config.OnConfigSet += OnConfigSet;
            }
        }

        /// <summary>
        /// Keeps the wallet locally for reads and passes it to the service, creating the service if
        /// needed.
        /// </summary>
        internal void SetupGameWallet(PlayerGameWalletSave gameWallet)
        {
            playerGameWallet = gameWallet;
            EconomyService.SetupPlayerWallet(gameWallet);
        }

        /// <summary>
        /// GetSoftCurrency, both GetItems overloads and CanBuyItem read playerGameWallet directly
        /// and never create the service; calling them before a wallet is set throws a
        /// NullReferenceException.
        /// </summary>
        internal long GetSoftCurrency()
        {
            return playerGameWallet.GameCurrency;
        }

        internal List<string> GetItems(string category)
        {
            return playerGameWallet.GetVanityItems(category);
        }

        internal bool CanBuyItem(VanityShopItem itemToBuy)
        {
            // An equal amount is enough: with GameCurrency 100, a price of 100 passes and a price
            // of 150 fails.
            return playerGameWallet.GameCurrency >= itemToBuy.Price;
        }

        /// <summary>
        /// Returns true whatever the service does with the request.
        /// </summary>
        internal bool BuyCurrency(SoftCurrencyShopItem itemToBuy)
        {
            EconomyService.BuySoftCurrency(itemToBuy);
            return true;
        }

        internal List<VanityItemsCategory> GetItems()
        {
            return playerGameWallet.VanityItemsInCategoriesPossetion;
        }

        /// <summary>
        /// When the check fails, OnNotEnaughCurrency listeners are told and nothing is forwarded.
        /// The service does not repeat this check itself.
        /// </summary>
        internal bool BuyVanityItem(VanityShopItem itemToBuy, string category)
        {
            if (!CanBuyItem(itemToBuy))
            {
                if (OnNotEnaughCurrency != null)
                {
                    OnNotEnaughCurrency();
                }
                return false;
            }

            EconomyService.BuyVanityItem(itemToBuy, category);
            return true;
        }

        internal void SetIAPLocalizedPrice(SoftCurrencyShopItem item)
        {
            EconomyService.SetIAPLocalizedPrice(item);
        }

        internal void SetIAPLocalizedPrice(HardCurrencyShopItem item)
        {
            EconomyService.SetIAPLocalizedPrice(item);
        }

        /// <summary>
        /// Each overload stores its own list here and passes null for the other kind to the shared
        /// private overload.
        /// </summary>
        internal void SetupIAPService(List<SoftCurrencyShopItem> softCurrencyShopItems)
        {
            softCurrencyItems = softCurrencyShopItems;
            SetupIAPService(null, softCurrencyShopItems);
        }

        internal void SetupIAPService(List<HardCurrencyShopItem> hardCurrencyShopItems)
        {
            hardCurrencyItems = hardCurrencyShopItems;
            SetupIAPService(hardCurrencyShopItems, null);
        }

        private void SetupIAPService(List<HardCurrencyShopItem> hardCurrencyShop, List<SoftCurrencyShopItem> softCurrencyShop)
        {
        }

        private void ProcessProduct(string id, PlayerGameWalletSave gameWallet, string reciept)
        {
            // softCurrencyItems is set only by SetupIAPService and must be set before this runs.
            // An id with no matching item leaves the wallet untouched; a match adds HubAmount and
            // records the receipt with that amount.
            SoftCurrencyShopItem item = softCurrencyItems.Find(x => x.ID == id);

            if (item != null)
            {
                gameWallet.AddIAPCurrency(item.HubAmount);
                gameWallet.RecordIAPTransactionData(reciept, item.HubAmount);
            }
        }

        private void OnConfigSet(string configName)
        {
            // configName is not used, so the wallet is reloaded for any config. If the save
            // returns the wallet the service already holds,
            // StandaloneEconomyService.SetupPlayerWallet keeps it without refreshing it or raising
            // OnGameWalletSwitched.
            playerGameWallet = null;
            var gameWallet = HCommon.Save.GetGameWallet();
            SetupGameWallet(gameWallet);
        }
    }
}
