/*
 * Returns every type in the assembly except the given type itself; it does not check inheritance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CalsaLio.Utils.Extensions
{
    public static class TypeExtensions
    {
        public static IEnumerable<Type> GetTypesWithoutBaseClass(this Assembly assembly, Type type)
        {
            return assembly.GetTypes().Where(x => x != type);
        }
    }
}
