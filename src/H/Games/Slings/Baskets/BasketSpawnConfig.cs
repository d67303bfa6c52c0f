/*
 * One weighted entry in a BasketsDataAsset: a basket preset, the side it can spawn on, the score
 * range it is eligible in, and a weight from 1 to 10 for the random pick.
 */
using H.Games.Slings.CoreModules;
using H.Games.Slings.Utilities;
using System;
using UnityEngine;

namespace H.Games.Slings.Baskets
{
    [Serializable]
    public class BasketSpawnConfig
    {
        [SerializeField] private BasketsPreset basketsPreset;
        [SerializeField] private SpawnType type;
        [SerializeField] private Vector2 spawnPointsRange = new Vector2(0, -1);

        [SerializeField, Range(1, 10)] private int spawnPropabilityWeight = 5;

        public BasketsPreset BasketsPreset { get { return basketsPreset; } }
        public Vector2 SpawnPointsRange { get { return spawnPointsRange; } }
        public int SpawnPropabilityWeight { get { return spawnPropabilityWeight; } }
        public SpawnType Type { get { return type; } }

        /// <summary>
        /// A config of type Both matches any requested side.
        /// </summary>
        public bool IsTypeOf(SpawnType t)
        {
            return type == t || type == SpawnType.Both;
        }
    }
}
