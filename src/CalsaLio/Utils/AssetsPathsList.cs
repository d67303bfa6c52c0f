/*
 * Asset holding a list of path strings edited in the inspector; Paths returns that same list, so
 * changes through it alter the asset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Utils
{
    [CreateAssetMenu(fileName = "AssetsPathsList.asset", menuName = "CalsaLio/Utils/AssetsPathsList")]
    public class AssetsPathsList : ScriptableObject
    {
        [SerializeField] private List<string> paths;

        public List<string> Paths
        {
            get { return paths; }
        }
    }
}
