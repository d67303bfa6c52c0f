/*
 * Asset listing the baskets of one preset in the order BasketSpawner queues them; AddBasket
 * creates the list if it is still null before appending.
 */
using System.Collections.Generic;
using UnityEngine;

namespace H.Games.Slings.Baskets
{
    [CreateAssetMenu(fileName = "PresetBasketsConfig", menuName = "Dorrania/Slings/PresetBasketsConfig")]
    public class BasketsPreset : ScriptableObject
    {
        [SerializeField, SubjectNerd.Utilities.Reorderable]
        private List<BasketSpawnData> basketsList;

        public List<BasketSpawnData> BasketsList { get { return basketsList; } }

        [HideInInspector]
        public bool isLocked;

        public void AddBasket(BasketSpawnData b)
        {
            if (basketsList == null)
            {
                basketsList = new List<BasketSpawnData>();
            }

            basketsList.Add(b);
        }
    }
}
