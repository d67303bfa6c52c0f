/*
 * Contract for a set of development actions stored as UnityActions keyed by name, which can be
 * read, added and removed.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace CalsaLio.Development.API
{
    public interface IDevCustomActionsModel
    {
        Dictionary<string, UnityAction> GetCustomActions();
        void AddCustomAction(string name, UnityAction action);
        void RemoveCustomAction(string name);
    }
}
