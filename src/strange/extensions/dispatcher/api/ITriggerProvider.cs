/*
 * Contract for adding and removing triggerables, with an int Triggerables property.
 */
namespace strange.extensions.dispatcher.api
{
    public interface ITriggerProvider
    {
        void AddTriggerable(ITriggerable target);
        void RemoveTriggerable(ITriggerable target);

        int Triggerables { get; }
    }
}
