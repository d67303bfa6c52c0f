/*
 * Adds per-type lookup and three lifecycle signals to the MVCS context. A signal command binder
 * replaces the default one, so signals can be bound to commands. The three signals are bound as
 * singletons, so commands mapped to them run before the base post-binding step, after it, and
 * after the base launch.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.framework.api;
using UnityEngine;

namespace CalsaLio.Strange
{
    [UsedImplicitly(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public class HContext : MVCSContext
    {
        private static readonly Dictionary<Type, HContext> contextMap = new Dictionary<Type, HContext>();

        protected HContext(MonoBehaviour view) : base(view, true)
        {
            // Dictionary.Add throws when a second context of the same type is created while the
            // first is still registered; OnRemove unregisters it when its view is destroyed.
            contextMap.Add(GetType(), this);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            contextMap.Remove(GetType());
        }

        public static T GetContext<T>() where T : HContext
        {
            Type key = typeof(T);
            // Lookup uses the exact runtime type, so asking for a base type returns null even when
            // a derived context exists.
            return contextMap.ContainsKey(key) ? contextMap[key] as T : null;
        }
        
        protected override void addCoreComponents()
        {
            base.addCoreComponents();

            injectionBinder.Unbind<ICommandBinder>();
            injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();

            injectionBinder.Bind<HMapContextBindingsSignal>().ToSingleton();
            injectionBinder.Bind<HPostContextBindingsSignal>().ToSingleton();

            injectionBinder.Bind<HLaunchContextSignal>().ToSingleton();
        }

        protected override void postBindings()
        {
            injectionBinder.GetInstance<HMapContextBindingsSignal>().Dispatch();
            
            base.postBindings();

            injectionBinder.GetInstance<HPostContextBindingsSignal>().Dispatch();
        }

        public override void Launch()
        {
            base.Launch();
            
            injectionBinder.GetInstance<HLaunchContextSignal>().Dispatch();
        }
    }
}
