/*
 * Reports whether a delegate is non-null and either static or bound to a live target; a destroyed
 * Unity object counts as dead.
 */
using System;

namespace CalsaLio.Utils.Extensions
{
    public static class DelegateExtensionMethods
    {
        public static bool IsValid(this Delegate del)
        {
            return (del != null) && ((del.Method.IsStatic == true) || ((del.Target != null) && (del.Target.Equals(null) == false)));
        }
    }
}
