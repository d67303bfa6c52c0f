/*
 * Four commands relay game events to the static HApi signals: continue, customization activation
 * with the injected CustomizationID, and pause or resume, which share the one OnGamePause signal
 * carrying true or false.
 */
using CalsaLio.Analytics;
using CalsaLio.Utils.Extensions;
using CalsaLio.Strange;

namespace CalsaLio.API.Commands
{
	public class HApiContinueCommand : HCommand
	{
		public override void Execute()
		{
			HApi.OnGameContinue.Dispatch();
		}
	}

	public class HApiCustomizationActivatedCommand : HCommand
	{
		[Inject]
		private CustomizationID customizationID;
		public override void Execute()
		{
			HApi.OnCustomizationItemActivated.Dispatch(customizationID);
		}
	}

	public class HApiPauseCommand : HCommand
	{
		public override void Execute()
		{
			HApi.OnGamePause.Dispatch(true);
		}
	}

	public class HApiResumeCommand : HCommand
	{
		public override void Execute()
		{
			HApi.OnGamePause.Dispatch(false);
		}
	}
}
