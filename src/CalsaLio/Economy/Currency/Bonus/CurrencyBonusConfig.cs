/*
 * Asset settings read by CurrencyBonusModel: whether the bonus is on and how much it gives, the
 * shortest last game that qualifies, and how many games must pass between bonuses.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy.Currency.Bonus
{
	[CreateAssetMenu(menuName = "CalsaLio/CurrencyBonusConfig", fileName = "CurrencyBonusConfig")]
	public class CurrencyBonusConfig : AbstractConfig
	{
		[Header("Bonus settings")] public bool isEnabled;
		public int amount;
		
		[Header("Gameplay settings")]
		public int minGameplayDuration;
		public int gameplaysBetweenBonus;
	}
}
