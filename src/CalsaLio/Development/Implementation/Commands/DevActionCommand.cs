using CalsaLio.Development.API;
using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.Commands
{
	/// <summary>
	/// Base for commands that each add one named entry to the shared custom actions model. Execute
	/// only calls the subclass's AddCommand, which passes a label and a callback to
	/// AddCustomAction.
	/// </summary>
	public abstract class DevActionCommand : HCommand
	{
		[Inject] protected IDevCustomActionsModel customActionsModel;
		
		public override void Execute()
		{
			AddCommand();
		}

		protected abstract void AddCommand();

		protected void AddCustomAction(string name, UnityAction action)
		{
			customActionsModel.AddCustomAction(name, action);
		}
	}
}
