/*
 * Asset holding weighted spawn configs. GetRandomBasket keeps the configs that match the requested
 * side and the current score, sorts them by weight and picks one with probability proportional to
 * its weight.
 */
using H.Games.Slings.Configs;
using H.Games.Slings.CoreModules;
using H.Games.Slings.Utilities;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace H.Games.Slings.Baskets
{
    [CreateAssetMenu(fileName = "BasketsDataAsset", menuName = "Dorrania/Slings/BasketsDataAsset")]
    public class BasketsDataAsset : ScriptableObject
    {
        [SerializeField, SubjectNerd.Utilities.Reorderable]
        private List<BasketSpawnConfig> basketsPresets = new List<BasketSpawnConfig>();

        public BasketSpawnConfig GetRandomBasket(SpawnType type)
        {
            List<BasketSpawnConfig> inRange = basketsPresets.Where(x => x.IsTypeOf(type) && SlingsUtils.IsInRange(Core.ScoreController.CurrentScore, x.SpawnPointsRange)).OrderBy(x => x.SpawnPropabilityWeight).ToList();

            return GetRandomByWeight(inRange);
        }

        static BasketSpawnConfig GetRandomByWeight(List<BasketSpawnConfig> data)
        {
            int total = 0;

            for (int i = 0; i < data.Count; i++)
            {
                total += data[i].SpawnPropabilityWeight;
            }

            // Integer Random.Range excludes total, so with sorted weights 2, 3, 5 the point is 0
            // to 9: 0–1 picks the first, 2–4 the second, 5–9 the third.
            float randomPoint = Random.Range(0, total);

            for (int i = 0; i < data.Count; i++)
            {
                // Each entry claims a slice as wide as its weight; subtracting a passed weight
                // moves the point into the next slice.
                if (randomPoint < data[i].SpawnPropabilityWeight)
                {
                    return data[i];
                }
                else
                {
                    randomPoint -= data[i].SpawnPropabilityWeight;
                }
            }

            return data[data.Count - 1];
        }
    }
}
