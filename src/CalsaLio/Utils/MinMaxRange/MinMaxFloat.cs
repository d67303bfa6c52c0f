/*
 * A serializable float range; GetRandomValue uses Unity's float Random.Range, which can return
 * both ends, so min 1 and max 2 may give exactly 2.
 */
using System;
using Random = UnityEngine.Random;

namespace CalsaLio.Utils.MinMaxRange
{
    [Serializable]
    public class MinMaxFloat
    {
        public float min;
        public float max;

        public MinMaxFloat(float min, float max)
        {
            this.min = min;
            this.max = max;
        }

        public float GetRandomValue()
        {
            return Random.Range(min, max);
        }
    }
}
