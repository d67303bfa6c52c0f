// Stand-in for the parts of StrangeIoC's signals that are not in src/strange (the base signal and
// the signals of zero to three payloads), written for this project; not its code. They follow
// Signal<T, U, V, W> in src/strange.
using System;
using System.Collections.Generic;
using strange.extensions.signal.api;

namespace strange.extensions.signal.api
{
    public enum SignalExceptionType
    {
        LISTENER_NULL,
        COMMAND_VALUE_CONFLICT,
        COMMAND_VALUE_NOT_FOUND,
        COMMAND_NULL_INJECTION
    }

    public interface IBaseSignal
    {
        void Dispatch(object[] args);
        void AddListener(Action<IBaseSignal, object[]> callback);
        void RemoveListener(Action<IBaseSignal, object[]> callback);
        List<Type> GetTypes();
    }
}

namespace strange.extensions.signal.impl
{
    public class BaseSignal : IBaseSignal
    {
        public event Action<IBaseSignal, object[]> BaseListener = delegate {};

        public void Dispatch(object[] args)
        {
            BaseListener(this, args);
        }

        public virtual List<Type> GetTypes()
        {
            return new List<Type>();
        }

        public void AddListener(Action<IBaseSignal, object[]> callback)
        {
            BaseListener += callback;
        }

        public void RemoveListener(Action<IBaseSignal, object[]> callback)
        {
            BaseListener -= callback;
        }
    }

    public class Signal : BaseSignal
    {
        public event Action Listener = delegate {};
        public event Action OnceListener = delegate {};

        /// <summary>
        /// Adding the same callback twice makes it run twice on each dispatch in this stub, whereas
        /// StrangeIoC's AddListener skips a callback that is already added.
        /// </summary>
        public void AddListener(Action callback)
        {
            Listener += callback;
        }

        public void AddOnce(Action callback)
        {
            OnceListener += callback;
        }

        public void RemoveListener(Action callback)
        {
            Listener -= callback;
        }

        public void Dispatch()
        {
            Listener();
            OnceListener();
            OnceListener = delegate {};
            base.Dispatch(null);
        }
    }

    public class Signal<T> : BaseSignal
    {
        public event Action<T> Listener = delegate {};
        public event Action<T> OnceListener = delegate {};

        public void AddListener(Action<T> callback)
        {
            Listener += callback;
        }

        public void AddOnce(Action<T> callback)
        {
            OnceListener += callback;
        }

        public void RemoveListener(Action<T> callback)
        {
            Listener -= callback;
        }

        public override List<Type> GetTypes()
        {
            return new List<Type> { typeof(T) };
        }

        public void Dispatch(T type1)
        {
            Listener(type1);
            OnceListener(type1);
            OnceListener = delegate {};
            base.Dispatch(new object[] { type1 });
        }
    }

    public class Signal<T, U> : BaseSignal
    {
        public event Action<T, U> Listener = delegate {};
        public event Action<T, U> OnceListener = delegate {};

        public void AddListener(Action<T, U> callback)
        {
            Listener += callback;
        }

        public void AddOnce(Action<T, U> callback)
        {
            OnceListener += callback;
        }

        public void RemoveListener(Action<T, U> callback)
        {
            Listener -= callback;
        }

        public override List<Type> GetTypes()
        {
            return new List<Type> { typeof(T), typeof(U) };
        }

        public void Dispatch(T type1, U type2)
        {
            Listener(type1, type2);
            OnceListener(type1, type2);
            OnceListener = delegate {};
            base.Dispatch(new object[] { type1, type2 });
        }
    }

    public class Signal<T, U, V> : BaseSignal
    {
        public event Action<T, U, V> Listener = delegate {};
        public event Action<T, U, V> OnceListener = delegate {};

        public void AddListener(Action<T, U, V> callback)
        {
            Listener += callback;
        }

        public void AddOnce(Action<T, U, V> callback)
        {
            OnceListener += callback;
        }

        public void RemoveListener(Action<T, U, V> callback)
        {
            Listener -= callback;
        }

        public override List<Type> GetTypes()
        {
            return new List<Type> { typeof(T), typeof(U), typeof(V) };
        }

        public void Dispatch(T type1, U type2, V type3)
        {
            Listener(type1, type2, type3);
            OnceListener(type1, type2, type3);
            OnceListener = delegate {};
            base.Dispatch(new object[] { type1, type2, type3 });
        }
    }
}
