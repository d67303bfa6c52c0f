/*
 * A four-argument signal that calls its persistent listeners and then its one-shot listeners. It
 * then passes the arguments as an object array to the base dispatch. Both events start as empty
 * delegates, so they can be invoked before anyone subscribes.
 */
using System;
using System.Collections.Generic;
using strange.extensions.signal.api;

namespace strange.extensions.signal.impl
{
    public class Signal<T, U, V, W> : BaseSignal
    {
        public event Action<T, U, V, W> Listener = delegate {};


        public event Action<T, U, V, W> OnceListener = delegate {};

        public void AddListener(Action<T, U, V, W> callback)
        {
            Listener += callback;
        }

        public void AddOnce(Action<T, U, V, W> callback)
        {
            OnceListener += callback;
        }

        public void RemoveListener(Action<T, U, V, W> callback)
        {
            Listener -= callback;
        }

        public override List<Type> GetTypes()
        {
            return new List<Type> {typeof(T), typeof(U), typeof(V), typeof(W)};
        }

        public void Dispatch(T type1, U type2, V type3, W type4)
        {
            Listener(type1, type2, type3, type4);
            OnceListener(type1, type2, type3, type4);
            // One-shot listeners are dropped right after they fire, so a callback added with
            // AddOnce runs for only one Dispatch. Resetting to an empty delegate rather than null
            // keeps the next invocation working.
            OnceListener = delegate {};

            object[] args = {type1, type2, type3, type4};
            base.Dispatch(args);
        }
    }
}
