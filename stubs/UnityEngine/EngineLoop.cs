// Stand-in for Unity's player loop, written for this project; not Unity's code. The host boots it,
// runs frames on a simulated clock (1/60 s a frame) and hands it input. A frame: scene loads and
// unloads, queued task continuations, Start, Update, coroutines, LateUpdate, end-of-frame
// coroutines, then the objects destroyed in the frame go. An exception thrown by a message
// method, a coroutine or a callback is logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float FRAME_TIME = 1f / 60f;

        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(Object target, float time)> pendingDestroys = new List<(Object, float)>();
        private static readonly MainThreadContext mainThread = new MainThreadContext();
        private static readonly List<(float time, Action action)> timers = new List<(float, Action)>();
        private static readonly MainThreadScheduler scheduler = new MainThreadScheduler();

        public static bool QuitRequested { get; internal set; }

        public static void Boot(string[] buildScenes)
        {
            SynchronizationContext.SetSynchronizationContext(mainThread);
            SceneManager.buildScenes = buildScenes;
            SceneManager.LoadScene(0);
        }

        public static void RunFrame()
        {
            RunOnMainLoop(Frame);
        }

        // Runs the action as a task on the main loop's scheduler, so that the continuations it
        // starts (ContinueWith, await) run on the main loop in a later frame, not on a pool thread.
        public static void RunOnMainLoop(Action action)
        {
            var task = new Task(action);
            task.RunSynchronously(scheduler);
            if (task.Exception != null)
            {
                Debug.LogException(task.Exception.InnerException);
            }
        }

        /// <summary>
        /// Unlike Unity, this stub's frame runs no FixedUpdate and no physics step, so FixedUpdate
        /// methods are never called.
        /// </summary>
        private static void Frame()
        {
            Time.Advance();
            SceneManager.ProcessOperations();
            mainThread.RunQueued();
            scheduler.RunQueued();
            RunStarts();
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.started && mb.isActiveAndEnabled)
                {
                    Messages.Call(mb, "Update");
                }
            }
            StepCoroutines(false);
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.started && mb.isActiveAndEnabled)
                {
                    Messages.Call(mb, "LateUpdate");
                }
            }
            StepCoroutines(true);
            RunTimers();
            Input.EndFrame();
            RunDestroys();
        }

        // For the stand-ins of outside services: runs the action on the main loop once the given
        // time (unscaled) has passed.
        public static void Schedule(float delay, Action action)
        {
            timers.Add((Time.unscaledTime + delay, action));
        }

        private static void RunTimers()
        {
            foreach ((float time, Action action) timer in timers.Where(t => t.time <= Time.unscaledTime + 0.0001f).ToList())
            {
                timers.Remove(timer);
                try
                {
                    timer.action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        public static void SendToAll(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.isActiveAndEnabled)
                {
                    Messages.Call(mb, message, args);
                }
            }
        }

        public static void Quit()
        {
            SendToAll("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        private static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                List<MonoBehaviour> toStart = behaviours.Where(mb => !mb.started && mb.isActiveAndEnabled && !IsDestroying(mb)).ToList();
                if (toStart.Count == 0)
                {
                    return;
                }
                foreach (MonoBehaviour mb in toStart)
                {
                    if (!mb.started && mb.isActiveAndEnabled)
                    {
                        mb.started = true;
                        Messages.Call(mb, "Start");
                    }
                }
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component component in go.components.ToList())
            {
                if (!go.activeInHierarchy)
                {
                    return;
                }
                AwakeAndEnable(component);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void AwakeAndEnable(Component component)
        {
            if (!(component is MonoBehaviour mb) || mb.destroyed)
            {
                return;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                behaviours.Add(mb);
                Messages.Call(mb, "Awake");
            }
            if (mb.enabled && mb.isActiveAndEnabled)
            {
                Messages.Call(mb, "OnEnable");
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
            foreach (Component component in go.components.ToList())
            {
                // Coroutines are stopped here only for behaviours that are enabled. Unity stops
                // every coroutine on a GameObject when it is deactivated, including those of
                // disabled behaviours.
                if (component is MonoBehaviour mb && mb.awoken && mb.enabled && !mb.destroyed)
                {
                    StopAllCoroutines(mb);
                    Messages.Call(mb, "OnDisable");
                }
            }
        }

        internal static void OnHierarchyChanged(GameObject go, bool wasActive)
        {
            bool isActive = go.activeInHierarchy;
            if (!wasActive && isActive)
            {
                Activate(go);
            }
            else if (wasActive && !isActive)
            {
                Deactivate(go);
            }
        }

        internal static void ScheduleDestroy(Object target, float time)
        {
            pendingDestroys.Add((target, time));
            if (time <= Time.time)
            {
                target.destroying = true;
            }
        }

        // An object destroyed in the frame it woke up in never starts.
        private static bool IsDestroying(MonoBehaviour mb)
        {
            if (mb.destroying)
            {
                return true;
            }
            for (Transform t = mb.transform; t != null; t = t.parent)
            {
                if (t.gameObject.destroying)
                {
                    return true;
                }
            }
            return false;
        }

        private static void RunDestroys()
        {
            List<(Object target, float time)> due = pendingDestroys.Where(p => p.time <= Time.time).ToList();
            foreach ((Object target, float time) entry in due)
            {
                pendingDestroys.Remove(entry);
                if (entry.target != null)
                {
                    DestroyNow(entry.target);
                }
            }
        }

        internal static void DestroyNow(Object target)
        {
            if (target is GameObject go)
            {
                bool wasActive = go.activeInHierarchy;
                if (wasActive)
                {
                    Deactivate(go);
                }
                SendOnDestroy(go);
                go.transform.Detach();
                MarkDestroyed(go);
            }
            else if (target is Component component)
            {
                if (component is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.isActiveAndEnabled)
                    {
                        Messages.Call(mb, "OnDisable");
                    }
                    StopAllCoroutines(mb);
                    Messages.Call(mb, "OnDestroy");
                    behaviours.Remove(mb);
                }
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
            else
            {
                target.destroyed = true;
            }
        }

        // As in Unity, the whole tree's OnDestroy runs while the tree is still whole and attached.
        private static void SendOnDestroy(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                SendOnDestroy(child.gameObject);
            }
            foreach (Component component in go.components.ToList())
            {
                if (component is MonoBehaviour mb && mb.awoken)
                {
                    StopAllCoroutines(mb);
                    Messages.Call(mb, "OnDestroy");
                    behaviours.Remove(mb);
                }
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                MarkDestroyed(child.gameObject);
            }
            foreach (Component component in go.components.ToList())
            {
                component.destroyed = true;
            }
            go.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine(owner, routine);
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutine(Coroutine coroutine)
        {
            if (coroutine != null)
            {
                coroutine.Finish();
                coroutines.Remove(coroutine);
            }
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            StopCoroutine(coroutines.FirstOrDefault(c => c.owner == owner && c.stack.Count > 0 && c.stack.Last() == routine));
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.owner == owner).ToList())
            {
                StopCoroutine(coroutine);
            }
        }

        private static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.done && coroutine.waitsForEndOfFrame == endOfFrame && coroutine.CanResume()
                    && (endOfFrame || coroutine.stepFrame != Time.frameCount))
                {
                    Step(coroutine);
                }
            }
        }

        private static void Step(Coroutine coroutine)
        {
            coroutine.ClearWait();
            coroutine.stepFrame = Time.frameCount;
            while (coroutine.stack.Count > 0)
            {
                IEnumerator top = coroutine.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    StopCoroutine(coroutine);
                    return;
                }
                if (coroutine.done)
                {
                    return;
                }
                if (!moved)
                {
                    coroutine.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    coroutine.stack.Push(nested);
                    continue;
                }
                if (current is CustomYieldInstruction custom && !custom.keepWaiting)
                {
                    continue;
                }
                coroutine.Wait(current);
                return;
            }
            StopCoroutine(coroutine);
        }

        private sealed class MainThreadScheduler : TaskScheduler
        {
            private readonly Thread thread = Thread.CurrentThread;
            private readonly Queue<Task> queue = new Queue<Task>();

            protected override void QueueTask(Task task)
            {
                lock (queue)
                {
                    queue.Enqueue(task);
                }
            }

            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
            {
                return Thread.CurrentThread == thread && TryExecuteTask(task);
            }

            protected override IEnumerable<Task> GetScheduledTasks()
            {
                lock (queue)
                {
                    return queue.ToArray();
                }
            }

            internal void RunQueued()
            {
                while (true)
                {
                    Task task;
                    lock (queue)
                    {
                        if (queue.Count == 0)
                        {
                            return;
                        }
                        task = queue.Dequeue();
                    }
                    TryExecuteTask(task);
                    if (task.Exception != null)
                    {
                        Debug.LogException(task.Exception.InnerException);
                    }
                }
            }
        }

        private sealed class MainThreadContext : SynchronizationContext
        {
            private readonly Queue<(SendOrPostCallback callback, object state)> queue = new Queue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (queue)
                {
                    queue.Enqueue((d, state));
                }
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                d(state);
            }

            internal void RunQueued()
            {
                while (true)
                {
                    (SendOrPostCallback callback, object state) item;
                    lock (queue)
                    {
                        if (queue.Count == 0)
                        {
                            return;
                        }
                        item = queue.Dequeue();
                    }
                    try
                    {
                        item.callback(item.state);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal bool waitsForEndOfFrame;
        internal int stepFrame;
        private object waitingFor;
        private float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Finish()
        {
            done = true;
            stack.Clear();
        }

        internal void ClearWait()
        {
            waitingFor = null;
            waitsForEndOfFrame = false;
        }

        internal void Wait(object current)
        {
            waitingFor = current;
            waitsForEndOfFrame = current is WaitForEndOfFrame;
            if (current is WaitForSeconds wait)
            {
                resumeTime = Time.time + wait.seconds;
            }
        }

        internal bool CanResume()
        {
            switch (waitingFor)
            {
                case WaitForSeconds _:
                    return Time.time >= resumeTime - 0.0001f;
                case Coroutine other:
                    return other.done;
                case AsyncOperation operation:
                    return operation.isDone;
                case CustomYieldInstruction custom:
                    return !custom.keepWaiting;
                default:
                    return true;
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float until;

        /// <summary>
        /// In this stub the wait starts counting at construction, not at the first keepWaiting
        /// check as in Unity. An instance created well before it is yielded therefore ends early.
        /// </summary>
        public WaitForSecondsRealtime(float time)
        {
            until = Time.realtimeSinceStartup + time;
        }

        public override bool keepWaiting
        {
            get { return Time.realtimeSinceStartup < until - 0.0001f; }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !predicate(); }
        }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return predicate(); }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
        public int priority;

        /// <summary>
        /// Progress jumps from 0 to 1 at completion in this stub. Unity reports values in between
        /// and holds at 0.9 while allowSceneActivation is false.
        /// </summary>
        public float progress
        {
            get { return isDone ? 1f : 0f; }
        }

        /// <summary>
        /// A handler added after Complete has run is never called in this stub. Unity calls a late
        /// handler at once when the operation is already done.
        /// </summary>
        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            isDone = true;
            completed?.Invoke(this);
        }
    }
}
