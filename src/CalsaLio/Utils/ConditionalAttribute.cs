/*
 * Inspector attribute that carries the name of another property, which a property drawer can read
 * as a condition.
 */
using UnityEngine;

namespace CalsaLio.Utils
{
    public class ConditionalAttribute : PropertyAttribute
    {
        public readonly string conditionProperty;
        public ConditionalAttribute(string conditionProperty)
        {
            this.conditionProperty = conditionProperty;
        }
    }
}
