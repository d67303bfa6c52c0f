/*
 * Holds difficulty tuning as a config asset that is created from the editor menu and edited in the
 * Inspector. It covers basket spawn spacing and speed factors, speed tiers keyed by point ranges,
 * trajectory dot settings and star spawn chances. Every value is exposed read-only, and
 * Core.Difficulty reaches this asset as the game config's CustomConfig.
 */
using H.Framework.Config;
using System.Collections.Generic;
using H.Games.Slings.Utilities;
using UnityEngine;

namespace H.Games.Slings.Configs {
    [CreateAssetMenu(fileName = "SlingsDifficultyConfig.asset", menuName = "Dorrania/Slings/SlingsDifficultyConfig")]
    [System.Serializable]
    public class SlingsDifficultyConfig : AbstractConfig {
        [Header("Baskets")]
        [SerializeField] private MinMax verticalSpawnRange;
        [SerializeField] private float horizontalBasketsSpeedFactor;
        [SerializeField] private float verticalBasketsSpeedFactor;
        /// <summary>
        /// Each tier pairs a points range with a speed factor; the list stays empty unless it is
        /// filled in the Inspector.
        /// </summary>
        [SerializeField] private List<MovingBoxSpeedTier> speedTiers = new List<MovingBoxSpeedTier>();

        [Space]
        [Header("Trajectory")]
        [SerializeField] private int trajectoryDotsCount;
        [SerializeField] private float trajectoryDotsStep;
        [SerializeField] private float trajectoryOriginStep;

        [Header("Stars")] 
        [SerializeField] private StarChances starChances;

        public MinMax VerticalSpawnRange => verticalSpawnRange;
        public float HorizontalBasketsSpeedFactor => horizontalBasketsSpeedFactor;
        public float VerticalBasketsSpeedFactor => verticalBasketsSpeedFactor;
        public List<MovingBoxSpeedTier> SpeedTiers => speedTiers;

        public int TrajectoryDotsCount => trajectoryDotsCount;
        public float TrajectoryDotsStep => trajectoryDotsStep;
        public float TrajectoryOriginStep => trajectoryOriginStep;

        /// <summary>
        /// Exposed under a different name than the field it returns.
        /// </summary>
        public StarChances StarBoxChances => starChances;
    }

    /// <summary>
    /// Four chance values; nothing here normalises them or checks that they add up to any total.
    /// </summary>
    [System.Serializable]
    public class StarChances {
        [SerializeField] private float starBoxChance;
        [SerializeField] private float starChance;
        [SerializeField] private float starPathChance;
        [SerializeField] private float noStarsChance;

        public float StarBoxChance => starBoxChance;
        public float StarChance => starChance;
        public float StarPathChance => starPathChance;
        public float NoStarsChance => noStarsChance;
    }

    /// <summary>
    /// A speed factor tied to a range of points.
    /// </summary>
    [System.Serializable]
    public class MovingBoxSpeedTier {
        [SerializeField] private MinMax pointsRange;
        [SerializeField] private float speedFactor;
        public MinMax PointsRange => pointsRange;
        public float SpeedFactor => speedFactor;
    }
}
