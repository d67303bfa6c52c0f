/*
 * A serializable int range; GetRandomValue passes max + 1 because Unity's integer Random.Range
 * excludes its upper bound, so min 1 and max 3 gives 1, 2 or 3.
 */
using System;
using Random = UnityEngine.Random;

namespace CalsaLio.Utils.MinMaxRange
{
    [Serializable]
    public class MinMaxInt
    {
        public int min;
        public int max;

        public MinMaxInt(int min, int max)
        {
            this.min = min;
            this.max = max;
        }

        public int GetRandomValue()
        {
            return Random.Range(min, max + 1);
        }
    }
}
