/*
 * Pushes the model's FPS into the view every frame, skipping frames while the model is not
 * injected.
 */
using CalsaLio.Strange;
using JetBrains.Annotations;

namespace CalsaLio.Development.Implementation.FPS
{
	[UsedImplicitly]
	public class FPSCounterTextMediator : HMediator<FPSCounterText>
	{
		[Inject] private IFPSCounterModel fps;
		
		private void Update()
		{
			if (fps != null)
			{
				view.UpdateFPSText(fps.FPS);
			}
		}
	}
}
