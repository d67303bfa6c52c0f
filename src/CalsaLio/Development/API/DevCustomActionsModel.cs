/*
 * A name-keyed store of debug actions. Adding an existing name replaces its action, removing an
 * unknown name does nothing, and GetCustomActions hands out the live dictionary, so callers see
 * later changes.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Development.API
{
    [UsedImplicitly]
    public class DevCustomActionsModel : IDevCustomActionsModel
    {
        private readonly Dictionary<string, UnityAction> customActions = new Dictionary<string, UnityAction>();

        public Dictionary<string, UnityAction> GetCustomActions()
        {
            return customActions;
        }

        public void AddCustomAction(string name, UnityAction action)
        {
            customActions[name] = action;
        }

        public void RemoveCustomAction(string name)
        {
            if (customActions.ContainsKey(name))
            {
                customActions.Remove(name);
            }
        }
    }
}
