// Stand-in for the parts of StrangeIoC's framework, injector and pool that are not in src/strange,
// written for this project from its callers and the framework's documentation; not its code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.framework.api;
using strange.framework.impl;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class Inject : Attribute
{
    public Inject()
    {
    }

    public Inject(object name)
    {
        this.name = name;
    }

    public object name { get; set; }
}

[AttributeUsage(AttributeTargets.Method)]
public class PostConstruct : Attribute
{
    public PostConstruct()
    {
    }

    public PostConstruct(int priority)
    {
        this.priority = priority;
    }

    public int priority { get; set; }
}

[AttributeUsage(AttributeTargets.Constructor)]
public class Construct : Attribute
{
}

namespace strange.framework.api
{
    public enum BindingConstraintType
    {
        ONE,
        MANY,
        POOL
    }

    public enum BinderExceptionType
    {
        CONFLICT_IN_BINDER,
        RUNTIME_NULL_VALUE
    }

    public interface IManagedList
    {
        IManagedList Add(object value);
        IManagedList Add(object[] list);
        IManagedList Remove(object value);
        IManagedList Remove(object[] list);
        object value { get; }
    }

    public interface ISemiBinding : IManagedList
    {
        Enum constraint { get; set; }
        bool uniqueValues { get; set; }
    }

    public interface IInstanceProvider
    {
        T GetInstance<T>();
        object GetInstance(Type key);
    }
}

namespace strange.extensions.pool.impl
{
    public class Pool<T>
    {
        private readonly Stack<T> available = new Stack<T>();

        public int available_count
        {
            get { return available.Count; }
        }

        public void ReturnInstance(T value)
        {
            available.Push(value);
        }

        public T GetInstance()
        {
            // An empty pool gives default(T) in this stub; StrangeIoC's Pool instead creates a new
            // instance through its instance provider, or, at a fixed size, follows its overflow
            // behavior, which throws by default.
            return available.Count > 0 ? available.Pop() : default(T);
        }
    }
}

namespace strange.extensions.injector.api
{
    public enum InjectionBindingType
    {
        DEFAULT,
        VALUE,
        SINGLETON
    }

    public enum InjectionExceptionType
    {
        NULL_BINDING,
        MISSING_CONSTRUCTOR
    }

    public interface IInjectionBinding
    {
        IInjectionBinding To<T>();
        IInjectionBinding To(Type type);
        IInjectionBinding ToSingleton();
        IInjectionBinding ToValue(object value);
        IInjectionBinding ToName(object name);
        IInjectionBinding CrossContext();
        Type key { get; }
        object name { get; }
        InjectionBindingType type { get; }
        bool isCrossContext { get; }
    }

    public interface IInjector
    {
        object Inject(object target);
    }

    public interface IInjectionBinder : IInstanceProvider
    {
        IInjector injector { get; }
        IInjectionBinding Bind<T>();
        IInjectionBinding Bind(Type key);
        IInjectionBinding GetBinding<T>(object name = null);
        IInjectionBinding GetBinding(Type key, object name = null);
        void Unbind<T>(object name = null);
        void Unbind(Type key, object name = null);
        T GetInstance<T>(object name);
        object GetInstance(Type key, object name);
    }
}

namespace strange.extensions.injector.impl
{
    public class InjectionException : Exception
    {
        public InjectionException(string message, InjectionExceptionType exceptionType) : base(message)
        {
            type = exceptionType;
        }

        public InjectionExceptionType type { get; set; }
    }

    public class InjectionBinding : IInjectionBinding
    {
        private readonly InjectionBinder binder;
        private readonly SemiBinding valueBinding = new SemiBinding();
        internal bool injected;

        internal InjectionBinding(InjectionBinder binder, Type key)
        {
            this.binder = binder;
            this.key = key;
        }

        public Type key { get; }
        public object name { get; private set; }
        public InjectionBindingType type { get; private set; }
        public bool isCrossContext { get; private set; }
        internal Type concreteType { get; private set; }

        internal object value
        {
            get { return valueBinding.value; }
            set { valueBinding.Add(value); }
        }

        public IInjectionBinding To<T>()
        {
            return To(typeof(T));
        }

        public IInjectionBinding To(Type concrete)
        {
            concreteType = concrete;
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            type = InjectionBindingType.SINGLETON;
            return this;
        }

        public IInjectionBinding ToValue(object boundValue)
        {
            type = InjectionBindingType.VALUE;
            valueBinding.Add(boundValue ?? NullValue.Instance);
            return this;
        }

        public IInjectionBinding ToName(object bindingName)
        {
            binder.Rename(this, bindingName);
            name = bindingName;
            return this;
        }

        public IInjectionBinding CrossContext()
        {
            isCrossContext = true;
            binder.MoveToCrossContext(this);
            return this;
        }

        internal sealed class NullValue
        {
            internal static readonly NullValue Instance = new NullValue();
        }
    }

    // One binder a context. Bindings marked CrossContext live in the binder of the first context
    // and are seen by all; a lookup asks the context's own binder first.
    public class InjectionBinder : ICrossContextInjectionBinder
    {
        private readonly Dictionary<(Type, object), InjectionBinding> bindings = new Dictionary<(Type, object), InjectionBinding>();

        public InjectionBinder()
        {
            injector = new Injector(this);
        }

        public IInjectionBinder CrossContextBinder { get; set; }
        public IInjector injector { get; }

        public IInjectionBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        public IInjectionBinding Bind(Type key)
        {
            var binding = new InjectionBinding(this, key);
            bindings[(key, null)] = binding;
            return binding;
        }

        internal void Rename(InjectionBinding binding, object name)
        {
            InjectionBinder owner = binding.isCrossContext ? (InjectionBinder) CrossContextBinder ?? this : this;
            owner.bindings.Remove((binding.key, binding.name));
            owner.bindings[(binding.key, name)] = binding;
        }

        internal void MoveToCrossContext(InjectionBinding binding)
        {
            var cross = CrossContextBinder as InjectionBinder;
            if (cross == null || cross == this)
            {
                return;
            }
            if (bindings.TryGetValue((binding.key, binding.name), out InjectionBinding local) && local == binding)
            {
                bindings.Remove((binding.key, binding.name));
            }
            cross.bindings[(binding.key, binding.name)] = binding;
        }

        public IInjectionBinding GetBinding<T>(object name = null)
        {
            return GetBinding(typeof(T), name);
        }

        public IInjectionBinding GetBinding(Type key, object name = null)
        {
            if (bindings.TryGetValue((key, name), out InjectionBinding binding))
            {
                return binding;
            }
            return CrossContextBinder != null && CrossContextBinder != this ? CrossContextBinder.GetBinding(key, name) : null;
        }

        public void Unbind<T>(object name = null)
        {
            Unbind(typeof(T), name);
        }

        public void Unbind(Type key, object name = null)
        {
            bindings.Remove((key, name));
        }

        internal InjectionBinding TakeBinding(Type key)
        {
            bindings.TryGetValue((key, null), out InjectionBinding binding);
            bindings.Remove((key, null));
            return binding;
        }

        internal void PutBinding(InjectionBinding binding)
        {
            if (binding != null)
            {
                bindings[(binding.key, binding.name)] = binding;
            }
        }

        public T GetInstance<T>()
        {
            return (T) GetInstance(typeof(T), null);
        }

        public T GetInstance<T>(object name)
        {
            return (T) GetInstance(typeof(T), name);
        }

        public object GetInstance(Type key)
        {
            return GetInstance(key, null);
        }

        public object GetInstance(Type key, object name)
        {
            var binding = (InjectionBinding) GetBinding(key, name);
            if (binding == null)
            {
                throw new InjectionException("No binding for " + key.FullName + (name != null ? " named " + name : ""), InjectionExceptionType.NULL_BINDING);
            }
            switch (binding.type)
            {
                case InjectionBindingType.VALUE:
                    object value = binding.value is InjectionBinding.NullValue ? null : binding.value;
                    if (!binding.injected && value != null && !value.GetType().IsPrimitive && !(value is string))
                    {
                        binding.injected = true;
                        injector.Inject(value);
                    }
                    return value;
                case InjectionBindingType.SINGLETON:
                    if (binding.value == null)
                    {
                        object instance = ((Injector) injector).Create(binding.concreteType ?? key);
                        binding.value = instance;
                        injector.Inject(instance);
                    }
                    return binding.value;
                default:
                    return injector.Inject(((Injector) injector).Create(binding.concreteType ?? key));
            }
        }
    }

    // Fills [Inject] fields and properties, public or not, then calls [PostConstruct] methods. A
    // constructor with parameters (the [Construct] one, else the shortest) takes its arguments
    // from the binder by type.
    public class Injector : IInjector
    {
        private readonly IInjectionBinder binder;

        public Injector(IInjectionBinder binder)
        {
            this.binder = binder;
        }

        /// <summary>
        /// Nothing in this stub guards against a circular dependency, so two default bindings that
        /// construct or inject each other recurse until the stack overflows; StrangeIoC's injector
        /// counts such loops and throws an InjectionException.
        /// </summary>
        internal object Create(Type type)
        {
            ConstructorInfo[] constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ConstructorInfo constructor = constructors.FirstOrDefault(c => c.IsDefined(typeof(Construct), false))
                ?? constructors.OrderBy(c => c.GetParameters().Length).FirstOrDefault();
            if (constructor == null)
            {
                throw new InjectionException("No constructor for " + type.FullName, InjectionExceptionType.MISSING_CONSTRUCTOR);
            }
            object[] args = constructor.GetParameters().Select(p => binder.GetInstance(p.ParameterType)).ToArray();
            return constructor.Invoke(args);
        }

        public object Inject(object target)
        {
            for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                // Non-public [Inject] members are filled as well in this stub; StrangeIoC's
                // reflector rejects a non-public injected property with a ReflectionException.
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (FieldInfo field in t.GetFields(flags))
                {
                    var attribute = field.GetCustomAttribute<Inject>(true);
                    if (attribute != null)
                    {
                        field.SetValue(target, binder.GetInstance(field.FieldType, attribute.name));
                    }
                }
                foreach (PropertyInfo property in t.GetProperties(flags))
                {
                    var attribute = property.GetCustomAttribute<Inject>(true);
                    if (attribute != null && property.CanWrite)
                    {
                        property.SetValue(target, binder.GetInstance(property.PropertyType, attribute.name));
                    }
                }
            }
            foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                         .Where(m => m.IsDefined(typeof(PostConstruct), true))
                         .OrderBy(m => m.GetCustomAttribute<PostConstruct>(true).priority))
            {
                method.Invoke(target, null);
            }
            return target;
        }
    }
}
