/*
 * Registers a dev action that toggles the injected FPS counter text on and off.
 */
using CalsaLio.Development.Implementation.FPS;

namespace CalsaLio.Development.Implementation.Commands
{
	public class AddToggleFPSDevAction : DevActionCommand
	{
		[Inject]
		private FPSCounterText fps;
		
		protected override void AddCommand()
		{
			AddCustomAction("Toggle fps counter", ToggleFPSCounter);
		}

		private void ToggleFPSCounter()
		{
			fps.ToggleActive();
		}
	}
}
