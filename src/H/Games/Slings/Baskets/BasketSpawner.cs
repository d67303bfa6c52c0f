/*
 * Produces the next basket to play. It keeps a queue of spawn entries. When the queue is empty it
 * refills it with a whole preset from the presets asset about 30% of the time, or from the baskets
 * asset otherwise, limited to configs for the side opposite the current basket and valid at the
 * current score. Each dequeued entry is placed relative to the current basket, given a random
 * signed tilt and instantiated. It is then rolled for a coin outcome: star box, a coin above it, a
 * coin path, or nothing. Core.Game.CurrentBasket must be set before SpawnNext runs.
 */
using H.Games.Slings.Configs;
using H.Games.Slings.CoreModules;
using H.Games.Slings.Development;
using H.Games.Slings.Environment;
using H.Games.Slings.Utilities;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace H.Games.Slings.Baskets
{
    public class BasketSpawner : MonoBehaviour
    {
        [SerializeField] private BasketsDataAsset baskets;
        [SerializeField] private BasketsDataAsset presets;
        [SerializeField, MinMaxSlider(0, 1)] private Vector2 xRange;
        private MinMax yRange;

        [SerializeField] private BasketOrgans basketOrgansPrefab;
        [SerializeField] private PresetName presetName;

        private Queue<BasketSpawnData> basketsQueue = new Queue<BasketSpawnData>();

        public BasketOrgans BasketOrgansPrefab { get { return basketOrgansPrefab; } }

        private StarChances StarChances
        {
            get
            {
                return Core.Difficulty.StarBoxChances;
            }
        }

        private void Awake()
        {
            // Read once in Awake and used for every random vertical gap.
            yRange = Core.Difficulty.VerticalSpawnRange;
        }

        public Basket SpawnNext()
        {
            if(!basketsQueue.Any())
            {
                SetUpQueue();
            }

            BasketSpawnData playParams = basketsQueue.Dequeue();

            Vector2 position = GetPosition(playParams);
            Quaternion rotation = GetRotation(playParams.Basket.RotationAngles);

            Basket basket = Instantiate(playParams.Basket, position, rotation);

            DecideAboutCoins(basket, playParams);

            return basket;
        }

        private void SetUpQueue()
        {
            BasketSpawnConfig config;

            // Random.value lies between 0 and 1, so presets are chosen only above 0.7, roughly 30%
            // of refills.
            if (Random.value > 0.7f)
            {
                config = presets.GetRandomBasket(GetSpawnType());
            }
            else
            {
                config = baskets.GetRandomBasket(GetSpawnType());
            }

            // The whole preset is queued at once, so its baskets come out in authored order over
            // the following calls.
            List<BasketSpawnData> positions = config.BasketsPreset.BasketsList;

            for (int i = 0; i < positions.Count; i++)
            {
                basketsQueue.Enqueue(positions[i]);
            }

            // Shows the chosen preset's asset name when a PresetName display is assigned.
            if(presetName != null)
            {
                presetName.SetPresetName(config.BasketsPreset.name);
            }            
        }

        private SpawnType GetSpawnType()
        {
            // A current basket left of x 0 asks for right-side configs; at 0 or to the right it
            // asks for left-side ones.
            return Core.Game.CurrentBasket.transform.position.x < 0 ? SpawnType.RightSide : SpawnType.LeftSide;
        }

        private Vector2 GetPosition(BasketSpawnData spawnData)
        {
            float xPos = spawnData.Randomize ? GetSpawnPosition().x : spawnData.XPosition;
            // A YOffset of about zero falls back to a random gap; otherwise it is added to the
            // current basket's y, so YOffset 12 with the basket at y 40 gives y 52.
            float yPos = !Mathf.Approximately(spawnData.YOffset, 0) ? spawnData.YOffset + Core.Game.CurrentBasket.transform.position.y : GetSpawnPosition().y;

            return new Vector2(xPos, yPos);
        }

        private Vector2 GetSpawnPosition()
        {
            Vector3 lastBasketPos = Core.Game.CurrentBasket.transform.position;

            // Half the gameplay width, less an 8-unit margin, bounds the random x.
            float width = Core.Bounduary.GameplayWidth / 2 - 8;

            float xPos;

            // Keeps at least 15 units of horizontal distance on the far side: with the last basket
            // at x 10 and width 30, x is drawn from -30 to -5.
            if (lastBasketPos.x > 0)
            {
                xPos = Random.Range(-width, lastBasketPos.x - 15);
            }
            else
            {
                xPos = Random.Range(lastBasketPos.x + 15, width);
            }

            float yPos = lastBasketPos.y + Random.Range(yRange.min, yRange.max);

            return new Vector3(xPos, yPos);
        }

        private Quaternion GetRotation(List<int> rotationAngles)
        {
            // An empty list gives no tilt; otherwise a random listed angle is multiplied by the
            // sign of the spawner's x minus the current basket's x, and a difference of zero
            // counts as positive.
            float zAngle = rotationAngles.Count == 0 ? 0 : rotationAngles.GetRandom() * Mathf.Sign(transform.position.x - Core.Game.CurrentBasket.transform.position.x);

            return Quaternion.Euler(0, 0, zAngle);
        }

        private void DecideAboutCoins(Basket b, BasketSpawnData spawnData)
        {
            // Keys 0 to 2 are always present; key 3 is added only when the entry has a coin path,
            // so a basket without one can't get the path outcome.
            Dictionary<int, float> weights = new Dictionary<int, float>()
            {
                { 0, StarChances.StarBoxChance},
                { 1, StarChances.StarChance},
                { 2, StarChances.NoStarsChance},
            };

            if (spawnData.CoinPath.Count > 0)
            {
                weights.Add(3, StarChances.StarPathChance);
            }

            int weightIndex = SlingsUtils.GetWeightedIndex(weights);

            switch (weightIndex)
            {
                case 0:
                    // Only the flag is set here; Basket.Start, which runs later, reads it and
                    // shows the star box.
                    b.IsStarBox = true;
                    break;
                case 1:
                    Core.CoinSpawner.SpawnCoinAboveBasket(b);
                    break;
                case 3:
                    Core.CoinSpawner.SpawnCoinPath(b, spawnData.CoinPath, spawnData.MoveCoinsWithBasket);
                    break;
                case 2:
                default:
                    // Key 2, and any key not listed, leaves the basket without coins.
                    return;
            }
        }
    }
}
