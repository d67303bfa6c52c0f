/*
 * Holds the value side of a binding as an object array, which is either a single slot or a growing
 * list depending on constraint. Add replaces the slot under ONE, and otherwise appends after an
 * optional duplicate check. Remove finds the first equal entry and splices it out, leaving null
 * once the array is empty. The value property returns the lone element under ONE and the whole
 * array otherwise.
 */
using System;
using System.Collections.Generic;
using strange.framework.api;

namespace strange.framework.impl
{
    public class SemiBinding : ISemiBinding, IManagedList
    {
        protected object[] objectValue;

        public SemiBinding()
        {
            constraint = BindingConstraintType.ONE;
            uniqueValues = true;
        }

        //ISemiBinding

        /// The constraint placed on the value of a Binding.
        public Enum constraint { get; set; }

        /// Whether or not to reject duplicate values in the list.
        /// There are times when you want the same value listed more than once.
        public bool uniqueValues { get; set; }

        //IManagedList

        /// Add a single object to the binding.
        /// If one is already stored, add to the List o objects.
        public IManagedList Add(object o)
        {
            // On the first add, or whenever the constraint is ONE, a fresh one-slot array replaces
            // any previous value, so the latest Add wins.
            if (objectValue == null || (BindingConstraintType) constraint == BindingConstraintType.ONE)
            {
                objectValue = new object[1];
            }
            else
            {
                // Duplicates are found with Equals on stored values, and a match makes Add return
                // with nothing changed.
                if (uniqueValues)
                {
                    var cnt = objectValue.Length;
                    for (int a = 0; a < cnt; a++)
                    {
                        var val = objectValue[a];
                        if (val.Equals(o))
                        {
                            return this;
                        }
                    }
                }
                // This grows the array by one, copying the old entries and leaving the last slot
                // for o. For example, length 2 becomes 3, with o placed at index 2.
                var oldValue = objectValue;
                objectValue = new object[oldValue.Length + 1];
                oldValue.CopyTo(objectValue, 0);
            }
            objectValue[objectValue.Length - 1] = o;
            return this;
        }

        /// Add an array of objects to the binding.
        public IManagedList Add(object[] list)
        {
            foreach (var o in list)
            {
                Add(o);
            }
            return this;
        }

        /// Remove an object from its object array.
        public IManagedList Remove(object o)
        {
            // Passing the array itself, or removing from an empty binding, clears everything.
            // Otherwise only the first element equal to o is removed.
            if (o.Equals(objectValue) || objectValue == null)
            {
                objectValue = null;
                return this;
            }
            var cnt = objectValue.Length;
            for (int i = 0; i < cnt; i++)
            {
                var val = objectValue[i];
                if (o.Equals(val))
                {
                    spliceValueAt(i);
                    return this;
                }
            }
            return this;
        }

        /// Removes an array of objects.
        /// Would typically be used for unmapping a custom binding.
        public IManagedList Remove(object[] list)
        {
            foreach (var o in list)
            {
                Remove(o);
            }
            return this;
        }

        /// Simple gettable value
        public virtual object value
        {
            get
            {
                // Under ONE this returns the first slot, or null when nothing is bound. Other
                // constraints expose the raw array, which may be null.
                if (constraint.Equals(BindingConstraintType.ONE))
                {
                    return objectValue != null ? objectValue[0] : null;
                }
                return objectValue;
            }
        }

        /// Removes a single object from the internal array
        protected void spliceValueAt(int splicePos)
        {
            // Copies into an array one shorter, skipping splicePos. For example, removing index 1
            // from [a,b,c] copies a to 0, then c with shift -1 to index 1, giving [a,c].
            var newValue = new object[objectValue.Length - 1];
            var shift = 0;
            var len = objectValue.Length;
            for (int i = 0; i < len; i++)
            {
                if (i == splicePos)
                {
                    shift = -1;
                    continue;
                }
                newValue[i + shift] = objectValue[i];
            }
            // An emptied list becomes null, so value and Add treat it as unbound.
            objectValue = newValue.Length == 0 ? null : newValue;
        }
    }
}
