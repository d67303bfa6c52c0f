/*
 * Scene component that keeps an Inspector-assigned list of AbstractConfig assets; the Configs
 * property exposes that same list and can replace it.
 */
namespace H.Framework.Config
{
    using System.Collections.Generic;
    using CalsaLio.Config;
    using UnityEngine;

    public class ConfigsHolder : MonoBehaviour
    {
        [SerializeField]
        private List<AbstractConfig> configs = new List<AbstractConfig>();
        public List<AbstractConfig> Configs { get => configs; set => configs = value; }
    }
}
