// Stands in for ReactiveUI's Android platform part as the app names it (ReactiveUI.Android: ReactiveActivity,
// ReactiveFragment, Registrations; ReactiveUI.Mobile: Registrations) on top of the real ReactiveUI package:
// Registrations makes RxApp.MainThreadScheduler post to the UI loop, as the real one does with the main looper.
using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using Android.OS;

namespace ReactiveUI.Android
{
    public class ReactiveActivity : global::Android.App.Activity { }

    public class ReactiveFragment : global::Android.App.Fragment { }

    public class Registrations
    {
        public void Register(Action<Func<object>, Type> registerFunction)
        {
            RxApp.MainThreadScheduler = new UiLoopScheduler();
        }
    }

    /// <summary>Schedules work on the UI loop (later work through a timer that then posts).</summary>
    sealed class UiLoopScheduler : LocalScheduler
    {
        public override IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            var cancel = new BooleanDisposable();
            var result = new SingleAssignmentDisposable();
            void Run()
            {
                if (!cancel.IsDisposed)
                    result.Disposable = action(this, state);
            }
            if (dueTime <= TimeSpan.Zero)
                UiLoop.Post(Run);
            else
                UiLoop.PostDelayed(Run, dueTime);
            return new CompositeDisposable(cancel, result);
        }
    }
}

namespace ReactiveUI.Mobile
{
    public class Registrations
    {
        public void Register(Action<Func<object>, Type> registerFunction) { }
    }
}
