/*
 * Fills a RetentionBonusWindow for a given bonus: if there is no bonus it hides the window at
 * once, otherwise it sets the icon that the bonus reports through the injected economy model.
 */
using CalsaLio.Economy.RetentionBonus.Data;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Economy.RetentionBonus
{
    public class RetentionBonusWindowConstructor : IWindowConstructor<RetentionBonusWindow>
    {
        [Inject] private IWindowModel windowModel;
        [Inject] private IEconomyModel economy;

        private IRetentionBonusData bonusData;
        
        /// <summary>
        /// Leaves bonusData null, so Construct hides the window.
        /// </summary>
        public RetentionBonusWindowConstructor() { }
        
        public RetentionBonusWindowConstructor(IRetentionBonusData bonusData)
        {
            this.bonusData = bonusData;
        }
        
        public void Construct(RetentionBonusWindow window)
        {
            // With no bonus there is nothing to show, so the window is hidden straight away.
            if (bonusData == null)
            {
                windowModel.Hide(window, true);
            }
            else
            {
                // The bonus type decides the icon: the currency icon for the soft currency bonus,
                // or the customization icon for an item bonus.
                var icon = bonusData.GetIcon(economy);
                window.SetIcon(icon);
            }
        }
    }
}
