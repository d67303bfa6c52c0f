/*
 * Describes one basket in a preset: the prefab, how to place it and an optional coin path.
 * BasketSpawner reads it on dequeue. Randomize replaces XPosition with a random x, a nonzero
 * YOffset places the basket relative to the current basket, and a non-empty CoinPath allows the
 * coin-path outcome.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace H.Games.Slings.Baskets
{
    [Serializable]
    public class BasketSpawnData
    {
        [SerializeField] private Basket basket;
        [SerializeField] private float yOffset;
        [SerializeField] private float xPosition;
        [SerializeField] private bool randomize;
        /// <summary>
        /// Passed to the coin spawner along with the coin path when that outcome is chosen.
        /// </summary>
        [SerializeField] private bool moveCoinsWithBasket = false;

        [SerializeField] private List<CoinPathElement> coinPath = new List<CoinPathElement>();

        public BasketSpawnData(Basket basket, Vector2 position)
        {
            this.basket = basket;
            // Position is a plain auto-property, so unlike the fields it is not kept by Unity
            // serialization.
            Position = position;
        }

        public Basket Basket { get { return basket; } }
        public Vector2 Position {get; private set; }

        public float YOffset
        {
            get
            {
                return yOffset;
            }
            set
            {
                yOffset = value;
            }
        }

        public float XPosition
        {
            get
            {
                return xPosition;
            }
            set
            {
                xPosition = value;
            }
        }

        public bool Randomize
        {
            get
            {
                return randomize;
            }
            set
            {
                randomize = value;
            }
        }

        public List<CoinPathElement> CoinPath
        {
            get
            {
                return coinPath;
            }
            set
            {
                coinPath = value;
            }
        }

        public bool MoveCoinsWithBasket
        {
            get
            {
                return moveCoinsWithBasket;
            }
        }
    }
}
