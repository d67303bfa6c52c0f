/*
 * One point of a coin path, stored as a local position; the constructor sets z to 0, though the
 * property setter does not.
 */
using H.Games.Slings.Utilities;
using System;
using UnityEngine;

namespace H.Games.Slings.Baskets
{
    [Serializable]
    public class CoinPathElement
    {
        [SerializeField] private Vector3 localPosition;

        public Vector3 LocalPosition { get { return localPosition; } set { localPosition = value; } }

        public CoinPathElement(Vector3 localPosition)
        {
            this.localPosition = localPosition.SetZ(0);
        }
    }
}
