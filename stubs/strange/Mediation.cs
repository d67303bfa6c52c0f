// Stand-in for StrangeIoC's contexts and mediation, written for this project from its callers and
// the framework's documentation; not its code. A context maps its bindings, then posts them, then
// launches when it is started. A View registers with the context of its nearest ContextView when it
// wakes or starts (a context not started yet keeps it until its bindings are made); the view and
// the views below it are injected and get their mediators, which are injected with the view and
// told OnRegister, and OnRemove when the view is destroyed.
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.mediation.api
{
    public enum MediationEvent
    {
        AWAKE,
        DESTROYED
    }

    public interface IView
    {
        bool requiresContext { get; set; }
        bool registeredWithContext { get; set; }
        bool autoRegisterWithContext { get; }
    }

    public interface IMediationBinding
    {
        IMediationBinding To<T>();
        IMediationBinding ToMediator<T>();
    }

    public interface IMediationBinder
    {
        IMediationBinding Bind<T>();
        IMediationBinding BindView<T>();
        IMediationBinding GetBinding<T>();
        void Trigger(MediationEvent evt, IView view);
    }
}

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour, IView
    {
        public bool requiresContext { get; set; } = true;
        public bool registeredWithContext { get; set; }

        public virtual bool autoRegisterWithContext
        {
            get { return true; }
        }

        protected virtual void Awake()
        {
            if (autoRegisterWithContext && !registeredWithContext)
            {
                bubbleToContext(this, true, false);
            }
        }

        protected virtual void Start()
        {
            if (autoRegisterWithContext && !registeredWithContext)
            {
                bubbleToContext(this, true, true);
            }
        }

        protected virtual void OnDestroy()
        {
            bubbleToContext(this, false, false);
        }

        protected virtual void bubbleToContext(MonoBehaviour view, bool toAdd, bool finalTry)
        {
            for (Transform t = view.transform; t != null; t = t.parent)
            {
                var contextView = t.GetComponent<IContextView>();
                if (contextView != null && contextView.context != null)
                {
                    Register(contextView.context, view, toAdd);
                    return;
                }
            }
            // If no context is found on the final try and there is no first context, a view that
            // requires a context is silently left unregistered here; StrangeIoC's View throws a
            // MediationException in that case.
            if (toAdd && finalTry && requiresContext && context.impl.Context.firstContext != null)
            {
                Register(context.impl.Context.firstContext, view, true);
            }
        }

        private void Register(IContext context, MonoBehaviour view, bool toAdd)
        {
            if (toAdd)
            {
                registeredWithContext = true;
                context.AddView(view);
            }
            else if (registeredWithContext)
            {
                context.RemoveView(view);
            }
        }
    }

    public class Mediator : MonoBehaviour
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        public virtual void PreRegister()
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }

    public class MediationBinding : IMediationBinding
    {
        internal readonly List<Type> mediators = new List<Type>();

        public IMediationBinding To<T>()
        {
            mediators.Add(typeof(T));
            return this;
        }

        public IMediationBinding ToMediator<T>()
        {
            return To<T>();
        }
    }

    public class MediationBinder : IMediationBinder
    {
        [Inject]
        public IInjectionBinder injectionBinder { get; set; }

        private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
        private readonly Dictionary<MonoBehaviour, List<Mediator>> mediated = new Dictionary<MonoBehaviour, List<Mediator>>();

        public IMediationBinding Bind<T>()
        {
            var binding = new MediationBinding();
            bindings[typeof(T)] = binding;
            return binding;
        }

        public IMediationBinding BindView<T>()
        {
            return Bind<T>();
        }

        public IMediationBinding GetBinding<T>()
        {
            bindings.TryGetValue(typeof(T), out MediationBinding binding);
            return binding;
        }

        public void Trigger(MediationEvent evt, IView view)
        {
            var mono = (MonoBehaviour) view;
            if (evt == MediationEvent.DESTROYED)
            {
                Unmap(mono);
                return;
            }
            Map(mono);
            foreach (MonoBehaviour child in mono.GetComponentsInChildren<IView>(true).Cast<MonoBehaviour>())
            {
                var childView = (IView) child;
                if (child != mono && !childView.registeredWithContext && childView.autoRegisterWithContext)
                {
                    childView.registeredWithContext = true;
                    Map(child);
                }
            }
        }

        private void Map(MonoBehaviour view)
        {
            if (mediated.ContainsKey(view))
            {
                return;
            }
            injectionBinder.injector.Inject(view);
            var created = new List<Mediator>();
            mediated[view] = created;
            if (!bindings.TryGetValue(view.GetType(), out MediationBinding binding))
            {
                return;
            }
            foreach (Type mediatorType in binding.mediators)
            {
                var mediator = (Mediator) view.gameObject.AddComponent(mediatorType);
                created.Add(mediator);
                mediator.PreRegister();
                var binder = (InjectionBinder) injectionBinder;
                InjectionBinding saved = binder.TakeBinding(view.GetType());
                injectionBinder.Bind(view.GetType()).ToValue(view);
                try
                {
                    injectionBinder.injector.Inject(mediator);
                }
                finally
                {
                    injectionBinder.Unbind(view.GetType());
                    binder.PutBinding(saved);
                }
                mediator.OnRegister();
            }
        }

        private void Unmap(MonoBehaviour view)
        {
            if (!mediated.TryGetValue(view, out List<Mediator> mediators))
            {
                return;
            }
            mediated.Remove(view);
            foreach (Mediator mediator in mediators)
            {
                mediator.OnRemove();
                if (mediator != null)
                {
                    UnityEngine.Object.Destroy(mediator);
                }
            }
        }
    }
}

namespace strange.extensions.context.api
{
    public interface IContext
    {
        IContext Start();
        void Launch();
        void AddView(object view);
        void RemoveView(object view);
        object GetContextView();
        void OnRemove();
    }
}

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour, IContextView
    {
        public IContext context { get; set; }
        public bool requiresContext { get; set; } = true;
        public bool registeredWithContext { get; set; } = true;

        public bool autoRegisterWithContext
        {
            get { return false; }
        }

        // A destroyed context view tells its context that it is gone.
        protected virtual void OnDestroy()
        {
            if (context != null)
            {
                context.OnRemove();
            }
        }
    }

    public class Context : IContext
    {
        public static IContext firstContext;

        public object contextView;
        protected ContextStartupFlags _autoStartup;

        /// <summary>
        /// This constructor neither adds core components nor calls Start, so the caller must call
        /// Start; StrangeIoC's Context constructor does both unless MANUAL_MAPPING is set, and adds
        /// every later context to the first one.
        /// </summary>
        public Context(object view, ContextStartupFlags flags)
        {
            if (firstContext == null)
            {
                firstContext = this;
            }
            contextView = view;
            _autoStartup = flags;
        }

        public Context(object view, bool autoMapping)
            : this(view, autoMapping ? ContextStartupFlags.AUTOMATIC : ContextStartupFlags.MANUAL_MAPPING | ContextStartupFlags.MANUAL_LAUNCH)
        {
        }

        public virtual IContext Start()
        {
            addCoreComponents();
            instantiateCoreComponents();
            // With MANUAL_MAPPING set, Start in this stub skips mapBindings and postBindings; in
            // StrangeIoC that flag only keeps the constructor from calling Start, and Start always
            // maps and posts the bindings.
            if ((_autoStartup & ContextStartupFlags.MANUAL_MAPPING) == 0)
            {
                mapBindings();
                postBindings();
            }
            if ((_autoStartup & ContextStartupFlags.MANUAL_LAUNCH) == 0)
            {
                Launch();
            }
            return this;
        }

        public virtual void Launch()
        {
        }

        protected virtual void addCoreComponents()
        {
        }

        protected virtual void instantiateCoreComponents()
        {
        }

        protected virtual void mapBindings()
        {
        }

        protected virtual void postBindings()
        {
        }

        public virtual void AddView(object view)
        {
        }

        public virtual void RemoveView(object view)
        {
        }

        public virtual object GetContextView()
        {
            return contextView;
        }

        public virtual void OnRemove()
        {
        }
    }

    public class CrossContext : Context
    {
        private static InjectionBinder crossContextBinder;

        public CrossContext(object view, bool autoMapping) : base(view, autoMapping)
        {
            if (firstContext == this || crossContextBinder == null)
            {
                crossContextBinder = new InjectionBinder();
            }
            injectionBinder = new InjectionBinder { CrossContextBinder = crossContextBinder };
        }

        public ICrossContextInjectionBinder injectionBinder { get; set; }

        protected override void addCoreComponents()
        {
            injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
            injectionBinder.Bind<IContext>().ToValue(this).ToName(ContextKeys.CONTEXT);
        }
    }

    public class MVCSContext : CrossContext
    {
        private readonly List<object> viewCache = new List<object>();
        private bool mediating;

        public MVCSContext(MonoBehaviour view, bool autoMapping) : base(view, autoMapping)
        {
            if (view is IContextView contextViewComponent)
            {
                contextViewComponent.context = this;
            }
        }

        public ICommandBinder commandBinder { get; set; }
        public IMediationBinder mediationBinder { get; set; }

        protected override void addCoreComponents()
        {
            base.addCoreComponents();
            // ICommandBinder is bound to a plain CommandBinder here, while StrangeIoC's
            // MVCSContext binds an EventCommandBinder and also binds a context event dispatcher
            // among its core components.
            injectionBinder.Bind<ICommandBinder>().To<CommandBinder>().ToSingleton();
            injectionBinder.Bind<IMediationBinder>().To<MediationBinder>().ToSingleton();
            injectionBinder.Bind<GameObject>().ToValue(((MonoBehaviour) contextView).gameObject).ToName(ContextKeys.CONTEXT_VIEW);
        }

        protected override void instantiateCoreComponents()
        {
            commandBinder = injectionBinder.GetInstance<ICommandBinder>();
            mediationBinder = injectionBinder.GetInstance<IMediationBinder>();
        }

        protected override void postBindings()
        {
            mediating = true;
            foreach (object view in viewCache.ToList())
            {
                if ((MonoBehaviour) view != null)
                {
                    mediationBinder.Trigger(MediationEvent.AWAKE, (IView) view);
                }
            }
            viewCache.Clear();
        }

        public override void AddView(object view)
        {
            if (mediating)
            {
                mediationBinder.Trigger(MediationEvent.AWAKE, (IView) view);
            }
            else
            {
                viewCache.Add(view);
            }
        }

        public override void RemoveView(object view)
        {
            if (mediating)
            {
                mediationBinder.Trigger(MediationEvent.DESTROYED, (IView) view);
            }
            else
            {
                viewCache.Remove(view);
            }
        }
    }
}
