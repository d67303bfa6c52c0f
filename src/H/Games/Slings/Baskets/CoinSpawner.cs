/*
 * Creates coin instances from one prefab and places them in three ways: a single coin held above a
 * basket, a set of coins laid along a path in the basket's local space, and radial bursts that fly
 * outward from a point and are collected after a short delay. Every placement goes through
 * SpawnCoin, which instantiates the coin unrotated and then parents it. Single and path coins are
 * handed to the basket through SetCoin or SetCoins, while burst coins are attached to nothing.
 * Each entry in the serialized burst list becomes a fan of points through GetPointsOnCircle.
 */
using H.Games.Slings.Environment;
using H.Games.Slings.Utilities;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace H.Games.Slings.Baskets {
    public class CoinSpawner : MonoBehaviour {
        [SerializeField] private Coin coinPrefab;
        [SerializeField] private float coinHeight;

        [SerializeField] private List<CoinBurstData> burstsData;
        /// <summary>
        /// Range sampled with GetRandom for each burst coin's Collect delay; defaults to 1.0 to
        /// 1.2.
        /// </summary>
        [SerializeField] private MinMax burstCollectDelay = new MinMax(1.0f, 1.2f); 

        public void SpawnCoinAboveBasket(Basket basket) {
            // The offset is along world up; the rotation below turns it to match the basket's
            // tilt.
            Vector3 coinPosition = basket.transform.position + Vector3.up * coinHeight;
            Coin coin = SpawnCoin(coinPosition, basket.transform);
            // Swings the coin around the basket pivot by the basket's z angle, so a basket tilted
            // 30 degrees holds its coin 30 degrees off vertical at the same coinHeight distance;
            // the coin's own rotation turns with it.
            coin.transform.RotateAround(basket.transform.position, Vector3.forward, basket.transform.rotation.eulerAngles.z);
            basket.SetCoin(coin);
        }

        public void SpawnCoinPath(Basket basket, List<CoinPathElement> coinPath, bool moveWithBasket) {
            List<Coin> coins = new List<Coin>();
            for (int i = 0; i < coinPath.Count; i++) {
                Coin coin = SpawnCoin(basket.transform.position, basket.transform);
                // The local position is applied while the coin is still a child, so the path
                // follows the basket's rotation and scale.
                coin.transform.localPosition = coinPath[i].LocalPosition;
                // Unparenting keeps the world position just computed, which leaves the coin fixed
                // in the world instead of moving with the basket.
                if (!moveWithBasket) {
                    coin.transform.SetParent(null);
                }
                coins.Add(coin);
            }
            basket.SetCoins(coins);
        }

        public Coin SpawnCoin(Vector3 position, Transform parent = null) {
            Coin coin = Instantiate(coinPrefab, position, Quaternion.identity);
            // SetParent keeps the world position, so the coin stays at position whatever the
            // parent is; null leaves it at the scene root.
            coin.transform.SetParent(parent);
            return coin;
        }

        public void SpawnCoinBursts(Vector3 position) {
            for (int i = 0; i < burstsData.Count; i++) {
                Vector3[] points = GetPointsOnCircle(burstsData[i].BurstCount,  burstsData[i].BurstAngle, burstsData[i].BurstRadius);
                SpawnCoinBurst(position, points);
            }
        }

        private void SpawnCoinBurst(Vector3 position, Vector3[] points) {
            for (int i = 0; i < points.Length; i++) {
                Coin coin = SpawnCoin(position);
                // Collection is scheduled before the tween starts, so the coin flies out first and
                // is collected about a second later.
                coin.Collect(burstCollectDelay.GetRandom());
                // Each coin moves from the centre to its fan point over 0.2 seconds, starting
                // after a random delay of 0 to 0.3 seconds so the burst spreads unevenly.
                coin.transform.DOMove(position + points[i], 0.2f).SetDelay(Random.Range(0, 0.3f));
            }
        }

        /// <summary>
        /// Spreads count points evenly over angleRange degrees centred on straight up (90 degrees),
        /// with each point in the middle of its slice: count 3 and angleRange 90 give slices of 30
        /// and angles 60, 90 and 120. A count of zero returns an empty array.
        /// </summary>
        private static Vector3[] GetPointsOnCircle(int count, float angleRange, float radius) {
            Vector3[] points = new Vector3[count];
            float anglePart = angleRange / count;
            float lowerAngleBound = 90 - angleRange / 2 + anglePart / 2;
            for (int i = 0; i < count; i++) {
                points[i] = GetPointOnCircle(lowerAngleBound + anglePart * i, radius);
            }
            return points; 
        }


        /// <summary>
        /// The angle is in degrees, measured counterclockwise from the positive x axis; z stays
        /// zero.
        /// </summary>
        private static Vector3 GetPointOnCircle(float angle, float radius) {
            return new Vector3(radius * Mathf.Cos(angle * Mathf.Deg2Rad), radius * Mathf.Sin(angle * Mathf.Deg2Rad));
        }
    }
}
