/*
 * Decides when the currency bonus is available and records when it was taken. Init must run first;
 * until then Amount is zero and IsReady is false. RefreshStatus publishes readiness. When ready,
 * Collect dispatches the amount and stores the lifetime games count, which the next check counts
 * from.
 */
using CalsaLio.Config;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Economy.Currency.Bonus
{
	[UsedImplicitly]
	public class CurrencyBonusModel : ICurrencyBonusModel
	{
		[Inject] private IConfigService configService;
		[Inject] private ILifetimeStatistics lifetimeStatistics;
		[Inject] private ISessionStatistics sessionStatistics;
		
		private CurrencyBonusConfig config;

		/// <summary>
		/// Stored through IntPP under a fixed key, starting at 0.
		/// </summary>
		private readonly IntPP lastBonusGamesPlayed =
			new IntPP("CalsaLio.Game.LastBonusGamesPlayed", 0);

		[Inject] public CollectCurrencyBonusSignal OnCollect { get; private set; }
		[Inject] public OnCurrencyBonusStatusSignal OnStatusChanged { get; private set; }

		public int LastBonusGamesPlayed
		{
			get => lastBonusGamesPlayed;
			set => lastBonusGamesPlayed.Value = value;
		}

		public int Amount => config == null ? 0 : config.amount;

		/// <summary>
		/// E.g. with gameplaysBetweenBonus 3 and the last bonus at game 10, the bonus is ready from
		/// game 14 on. The last game must also have lasted at least minGameplayDuration.
		/// </summary>
		private bool IsReady => config != null
		                        && config.isEnabled
		                        && Amount > 0
		                        && lifetimeStatistics.GamesPlayed > LastBonusGamesPlayed + config.gameplaysBetweenBonus
		                        && sessionStatistics.LastGameDuration >= config.minGameplayDuration;

		public void Init()
		{
			config = configService.GetConfig<CurrencyBonusConfig>();
		}

		public void RefreshStatus()
		{
			OnStatusChanged.Dispatch(IsReady);
		}

		public void Collect()
		{
			// Rechecks readiness, so Collect without a ready bonus does nothing.
			if(IsReady)
			{
				// Dispatched before the count is stored, so OnCollect handlers still see the
				// previous LastBonusGamesPlayed.
				OnCollect.Dispatch(Amount);
				LastBonusGamesPlayed = lifetimeStatistics.GamesPlayed;
			}
		}
	}
}
