// Stand-in for StrangeIoC's commands and command binders, written for this project from its
// callers and the framework's documentation; not its code. A binding runs its commands in order
// when its trigger fires. In a sequence each command must finish (or Release after Retain) before
// the next starts, and Fail stops the rest. The signal binder fires a binding when its signal is
// dispatched and injects the signal's payload into the commands by type.
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.api;

namespace strange.extensions.command.api
{
    public interface ICommand
    {
        void Execute();
        void Retain();
        void Release();
        void Fail();
        bool retain { get; }
        object data { get; set; }
    }

    public interface ICommandBinding
    {
        ICommandBinding To<T>();
        ICommandBinding To(Type command);
        ICommandBinding InSequence();
        ICommandBinding InParallel();
        ICommandBinding Once();
        bool isSequence { get; }
        bool isOneOff { get; }
        object key { get; }
    }

    public interface ICommandBinder
    {
        ICommandBinding Bind<T>();
        ICommandBinding Bind(object key);
        ICommandBinding GetBinding<T>();
        ICommandBinding GetBinding(object key);
        void Unbind<T>();
        void Unbind(object key);
        void ReactTo(object trigger, object data = null);
        void ReleaseCommand(ICommand command);
        void Stop(object key);
    }
}

namespace strange.extensions.command.impl
{
    public class CommandException : Exception
    {
        public CommandException(string message, CommandExceptionType exceptionType) : base(message)
        {
            type = exceptionType;
        }

        public CommandExceptionType type { get; set; }
    }

    public class Command : ICommand
    {
        [Inject]
        public ICommandBinder commandBinder { get; set; }

        [Inject]
        public IInjectionBinder injectionBinder { get; set; }

        public object data { get; set; }
        public bool retain { get; private set; }
        internal bool failed;

        public virtual void Execute()
        {
            throw new CommandException("You must override the Execute method in every Command", CommandExceptionType.EXECUTE_OVERRIDE);
        }

        public virtual void Retain()
        {
            retain = true;
        }

        public virtual void Release()
        {
            retain = false;
            commandBinder?.ReleaseCommand(this);
        }

        public virtual void Fail()
        {
            failed = true;
            commandBinder?.Stop(this);
        }
    }

    public class CommandBinding : ICommandBinding
    {
        internal readonly List<Type> commands = new List<Type>();

        public CommandBinding(object key)
        {
            this.key = key;
        }

        public object key { get; }
        public bool isSequence { get; private set; }
        public bool isOneOff { get; private set; }

        public ICommandBinding To<T>()
        {
            return To(typeof(T));
        }

        public ICommandBinding To(Type command)
        {
            commands.Add(command);
            return this;
        }

        public ICommandBinding InSequence()
        {
            isSequence = true;
            return this;
        }

        public ICommandBinding InParallel()
        {
            isSequence = false;
            return this;
        }

        public ICommandBinding Once()
        {
            isOneOff = true;
            return this;
        }
    }

    public class CommandBinder : ICommandBinder
    {
        [Inject]
        public IInjectionBinder injectionBinder { get; set; }

        protected readonly Dictionary<object, CommandBinding> bindings = new Dictionary<object, CommandBinding>();
        private readonly List<Run> running = new List<Run>();

        private sealed class Run
        {
            internal CommandBinding binding;
            internal object data;
            internal int next;
            internal ICommand current;
        }

        public virtual ICommandBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        public virtual ICommandBinding Bind(object key)
        {
            var binding = new CommandBinding(key);
            bindings[key] = binding;
            return binding;
        }

        public ICommandBinding GetBinding<T>()
        {
            return GetBinding(typeof(T));
        }

        public ICommandBinding GetBinding(object key)
        {
            bindings.TryGetValue(key, out CommandBinding binding);
            return binding;
        }

        public void Unbind<T>()
        {
            Unbind(typeof(T));
        }

        public virtual void Unbind(object key)
        {
            bindings.Remove(key);
        }

        public void ReactTo(object trigger, object data = null)
        {
            if (!bindings.TryGetValue(trigger, out CommandBinding binding))
            {
                return;
            }
            if (binding.isOneOff)
            {
                Unbind(trigger);
            }
            var run = new Run { binding = binding, data = data };
            if (binding.isSequence)
            {
                running.Add(run);
                Next(run);
                return;
            }
            // Parallel commands are not tracked in this stub, so a command that retains itself is
            // not held by the binder and its later Release finds no run to resume; StrangeIoC's
            // CommandBinder keeps retained commands until they release.
            foreach (Type commandType in binding.commands.ToList())
            {
                Execute(commandType, trigger, data);
            }
        }

        private void Next(Run run)
        {
            while (run.next < run.binding.commands.Count)
            {
                ICommand command = Execute(run.binding.commands[run.next++], run.binding.key, run.data);
                if (command.retain)
                {
                    run.current = command;
                    return;
                }
                if (command is Command c && c.failed)
                {
                    break;
                }
            }
            running.Remove(run);
        }

        private ICommand Execute(Type commandType, object key, object data)
        {
            ICommand command = CreateCommand(commandType, key, data);
            command.data = data;
            command.Execute();
            return command;
        }

        protected virtual ICommand CreateCommand(Type commandType, object key, object data)
        {
            injectionBinder.Bind<ICommand>().To(commandType);
            var command = injectionBinder.GetInstance<ICommand>();
            injectionBinder.Unbind<ICommand>();
            return command;
        }

        public void ReleaseCommand(ICommand command)
        {
            Run run = running.FirstOrDefault(r => r.current == command);
            if (run != null)
            {
                run.current = null;
                Next(run);
            }
        }

        public void Stop(object key)
        {
            running.RemoveAll(r => r.current == key || r.binding.key == key);
        }
    }

    public class SignalCommandBinder : CommandBinder
    {
        public override ICommandBinding Bind(object key)
        {
            ICommandBinding binding = base.Bind(key);
            var signalType = (Type) key;
            if (injectionBinder.GetBinding(signalType) == null)
            {
                injectionBinder.Bind(signalType).ToSingleton();
            }
            var signal = (IBaseSignal) injectionBinder.GetInstance(signalType);
            signal.AddListener((dispatched, args) => ReactTo(key, args));
            return binding;
        }

        protected override ICommand CreateCommand(Type commandType, object key, object data)
        {
            var binder = (InjectionBinder) injectionBinder;
            var args = data as object[] ?? new object[0];
            List<Type> types = ((IBaseSignal) injectionBinder.GetInstance((Type) key)).GetTypes();
            var saved = new List<InjectionBinding>();
            // Signal values are bound by their declared types with no checks in this stub, so a
            // signal with two parameters of one type, or a null value, goes through; StrangeIoC's
            // SignalCommandBinder throws a SignalException in either case.
            for (int i = 0; i < types.Count && i < args.Length; i++)
            {
                saved.Add(binder.TakeBinding(types[i]));
                injectionBinder.Bind(types[i]).ToValue(args[i]);
            }
            try
            {
                return base.CreateCommand(commandType, key, data);
            }
            finally
            {
                for (int i = 0; i < types.Count && i < args.Length; i++)
                {
                    injectionBinder.Unbind(types[i]);
                    binder.PutBinding(saved[i]);
                }
            }
        }
    }
}

namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public interface IEventDispatcher : strange.extensions.dispatcher.api.IDispatcher
    {
    }
}
