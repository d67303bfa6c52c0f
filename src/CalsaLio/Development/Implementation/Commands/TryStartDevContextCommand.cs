using CalsaLio.Development.Context;
using CalsaLio.Strange;

namespace CalsaLio.Development.Implementation.Commands
{
	public class TryStartDevContextCommand : HCommand
	{
		/// <summary>
		/// Starts the DevelopmentContext if GetContext finds one; when it returns null, nothing
		/// happens.
		/// </summary>
		public override void Execute()
		{
			var context = HContext.GetContext<DevelopmentContext>();
			
			if (context != null)
			{
				context.Start();
			}
		}
	}
}
