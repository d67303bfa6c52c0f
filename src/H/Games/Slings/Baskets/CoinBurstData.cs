/*
 * Inspector-set parameters for one coin burst: an angle, a coin count and a radius, exposed
 * through read-only properties.
 */
using System;
using UnityEngine;

namespace H.Games.Slings.Baskets
{
    [Serializable]
    public struct CoinBurstData
    {
        [SerializeField] private float burstAngle;
        [SerializeField] private int burstCount;
        [SerializeField] private float burstRadius;

        public float BurstAngle { get { return burstAngle; } }
        public int BurstCount { get { return burstCount; } }
        public float BurstRadius { get { return burstRadius; } }
    }
}
