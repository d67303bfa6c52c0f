/*
 * Command that initializes HApi by passing it this command's injection binder.
 */
using CalsaLio.Strange;

namespace CalsaLio.API.Commands
{
	public class InitHApiCommand : HCommand
	{
		public override void Execute()
		{
			HApi.Init(injectionBinder);
		}
	}
}
