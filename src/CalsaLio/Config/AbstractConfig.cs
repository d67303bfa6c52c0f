/*
 * Base of every config asset under Resources. ConfigID names the config for the remote values;
 * ApplyJson overwrites the fields from a remote JSON text, throwing ArgumentException on a bad one,
 * and raises OnChanged.
 */
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Config
{
    public abstract class AbstractConfig : ScriptableObject
    {
        [SerializeField] [ConfigID] private string configID;
        [SerializeField] private bool isRemote;

        public event UnityAction<AbstractConfig> OnChanged;

        public string ConfigID => configID;

        public bool IsRemote => isRemote;

        public void ApplyJson(string json)
        {
            JsonUtility.FromJsonOverwrite(json, this);
            OnChanged.Dispatch(this);
        }
    }
}
