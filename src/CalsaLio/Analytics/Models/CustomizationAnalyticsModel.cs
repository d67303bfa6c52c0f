/*
 * Logs customization events from three signals. Activation is logged as preset_chosen with value
 * 1. An unlock is logged as preset_unlocked and a failed unlock as preset_locked, both with the
 * item's price from EconomyConfig as value. Every event carries the item in preset_id in
 * category.item form.
 */
using CalsaLio.Analytics.Extensions;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.Customization;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class CustomizationAnalyticsModel
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private IConfigService config;
        [Inject] private OnCustomizationActivatedSignal onCustomizationActivated;
        [Inject] private OnCustomizationUnlockedSignal onCustomizationUnlocked;
        [Inject] private OnCustomizationUnlockFailedSignal onCustomizationUnlockFailed;

        public void Init()
        {
            onCustomizationActivated.AddListener(LogPresetChosen);
            onCustomizationUnlocked.AddListener(LogPresetUnlocked);
            onCustomizationUnlockFailed.AddListener(LogPresetLocked);
        }

        /// <summary>
        /// The value is always 1, whatever the item.
        /// </summary>
        private void LogPresetChosen(CustomizationID customizationID)
        {
            analytics.LogEvent(factory.CreateEvent("preset_chosen")
                .ST1("menu")
                .ST2("custom")
                .Value(1)
                .Parameter("preset_id", customizationID.ToAnalytics()));
        }

        /// <summary>
        /// The value is the configured price, so an item priced 500 gives value 500, with a
        /// preset_id such as hats.cap.
        /// </summary>
        private void LogPresetUnlocked(CustomizationID customizationID)
        {
            analytics.LogEvent(factory.CreateEvent("preset_unlocked")
                .ST1("menu")
                .ST2("custom")
                .Value(config.GetConfig<EconomyConfig>().GetItemData(customizationID).price)
                .Parameter("preset_id", customizationID.ToAnalytics()));
        }

        /// <summary>
        /// Uses the same tags, value and preset_id as the unlock event, so only the event name
        /// tells a failed unlock from a successful one.
        /// </summary>
        private void LogPresetLocked(CustomizationID customizationID)
        {
            analytics.LogEvent(factory.CreateEvent("preset_locked")
                .ST1("menu")
                .ST2("custom")
                .Value(config.GetConfig<EconomyConfig>().GetItemData(customizationID).price)
                .Parameter("preset_id", customizationID.ToAnalytics()));
        }
    }
}
