/*
 * Parameterless signal type that carries no data.
 */
using JetBrains.Annotations;
using Signal = strange.extensions.signal.impl.Signal;

namespace CalsaLio.Development.Implementation.Signals
{
	[UsedImplicitly]
	public class InitDevActionsSignal : Signal { }
}
