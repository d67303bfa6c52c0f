/*
 * Base command class; the attribute tells the analyzer that instances are created by reflection.
 */
using JetBrains.Annotations;
using strange.extensions.command.impl;

namespace CalsaLio.Strange
{
    [UsedImplicitly(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public class HCommand : Command
    {
    }
}
