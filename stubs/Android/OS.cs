// Stands in for Android.OS of Mono.Android: the main looper (one UI loop thread), Handler, Bundle, Build and
// PowerManager's wake locks.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.OS
{
    /// <summary>The app's main thread: runs posted work one item at a time; an exception is a recorded crash.</summary>
    internal static class UiLoop
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static readonly HashSet<Timer> timers = new HashSet<Timer>();
        static readonly object gate = new object();
        static Thread thread;
        static int pending;
        static long posted;

        /// <summary>Crashes (exceptions thrown by work on the loop) not yet shown on a screen.</summary>
        internal static readonly ConcurrentQueue<string> Crashes = new ConcurrentQueue<string>();

        internal static bool IsUiThread => thread != null && Thread.CurrentThread == thread;

        internal static long Posted => Interlocked.Read(ref posted);

        static void EnsureStarted()
        {
            lock (gate)
            {
                if (thread != null)
                    return;
                thread = new Thread(Run) { IsBackground = true, Name = "main" };
                thread.Start();
            }
        }

        static void Run()
        {
            SynchronizationContext.SetSynchronizationContext(new LoopContext());
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try { action(); }
                catch (Exception e) { Crash(e); }
                finally { Interlocked.Decrement(ref pending); }
            }
        }

        internal static void Crash(Exception e)
        {
            if (e is System.Reflection.TargetInvocationException t && t.InnerException != null)
                e = t.InnerException;
            Crashes.Enqueue($"{e.GetType().FullName}: {e.Message}");
            Console.Error.WriteLine("crash on the UI loop: " + e);
        }

        internal static void Post(Action action)
        {
            EnsureStarted();
            Interlocked.Increment(ref pending);
            Interlocked.Increment(ref posted);
            queue.Add(action);
        }

        internal static void PostDelayed(Action action, TimeSpan delay)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                lock (timers) timers.Remove(timer);
                timer.Dispose();
                Post(action);
            });
            lock (timers) timers.Add(timer);
            timer.Change(delay, Timeout.InfiniteTimeSpan);
        }

        /// <summary>Runs the action on the loop and waits for it; its exception is thrown here.</summary>
        internal static void Invoke(Action action, int timeoutMs = 60000)
        {
            if (IsUiThread)
            {
                action();
                return;
            }
            Exception error = null;
            var done = new ManualResetEventSlim();
            Post(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            if (!done.Wait(timeoutMs))
                throw new TimeoutException("the UI loop did not run the work within " + timeoutMs + " ms");
            if (error != null)
                ExceptionDispatchInfo.Throw(error);
        }

        internal static T Invoke<T>(Func<T> func)
        {
            T result = default;
            Invoke(() => { result = func(); });
            return result;
        }

        /// <summary>Waits until nothing is queued or running on the loop.</summary>
        internal static bool WaitIdle(TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (Volatile.Read(ref pending) > 0)
            {
                if (DateTime.UtcNow > end)
                    return false;
                Thread.Sleep(5);
            }
            return true;
        }

        sealed class LoopContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => UiLoop.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    /// <summary>Posts work to the UI loop.</summary>
    public class Handler : Java.Lang.Object
    {
        /// <summary>
        /// Always queues on the UI loop, whichever thread made the Handler; a real Handler built
        /// with no Looper posts to the looper of the thread that created it.
        /// </summary>
        public bool Post(Action action)
        {
            UiLoop.Post(action);
            return true;
        }
    }

    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public void PutString(string key, string value) { Values[key] = value; }
    }

    public static class Build
    {
        public static string Model => "Stand-in device";
    }

    public enum WakeLockFlags { Full = 26 }

    public class PowerManager : Java.Lang.Object
    {
        internal static readonly PowerManager Instance = new PowerManager();
        internal static readonly List<WakeLock> Held = new List<WakeLock>();

        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock(tag);

        public class WakeLock : Java.Lang.Object
        {
            internal readonly string Tag;

            internal WakeLock(string tag) { Tag = tag; }

            public bool IsHeld { get; private set; }

            /// <summary>
            /// Repeated Acquire calls count once here, so one Release frees the lock; a real wake
            /// lock is reference-counted by default and needs one Release per Acquire.
            /// </summary>
            public void Acquire()
            {
                lock (Held)
                {
                    if (!IsHeld)
                        Held.Add(this);
                    IsHeld = true;
                }
            }

            public void Release()
            {
                lock (Held)
                {
                    if (!IsHeld)
                        throw new Java.Lang.Exception("WakeLock under-locked " + Tag);
                    Held.Remove(this);
                    IsHeld = false;
                }
            }
        }
    }
}
