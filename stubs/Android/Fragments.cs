// Stands in for Android.App's Fragment, FragmentManager and FragmentTransaction of Mono.Android. The lifecycle
// engine below also runs the support library's fragments (Android.Support.V4.App).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    /// <summary>A fragment's place: its manager, container, view and lifecycle level.</summary>
    internal sealed class FragmentSlot
    {
        internal FragmentEngine Engine;
        internal int Level, ContainerId;   // levels: 0 none, 1 created, 2 view created, 3 started, 4 resumed
        internal ViewGroup Container;
        internal View Root;
        internal bool HasMenu;
    }

    /// <summary>What the engine calls on a fragment of either kind.</summary>
    internal interface IFragment
    {
        FragmentSlot Slot { get; }
        void Create();
        View CreateView(LayoutInflater inflater, ViewGroup container);
        void Start();
        void Resume();
        void Pause();
        void Stop();
        void DestroyView();
        void Destroy();
        void CreateMenu(IMenu menu, MenuInflater inflater);
        void PrepareMenu(IMenu menu);
        bool ItemSelected(IMenuItem item);
    }

    /// <summary>The fragments of one activity's manager: added fragments, pending transactions, back stack.</summary>
    internal sealed class FragmentEngine
    {
        internal readonly Activity Host;
        internal readonly object Manager;
        internal readonly List<IFragment> Added = new List<IFragment>();
        readonly List<Transaction> pending = new List<Transaction>();
        readonly List<Transaction> backStack = new List<Transaction>();

        internal sealed class Op
        {
            internal int Container;
            internal IFragment Fragment;
            internal readonly List<IFragment> Removed = new List<IFragment>();
        }

        internal sealed class Transaction
        {
            internal readonly List<Op> Ops = new List<Op>();
            internal bool BackStack;
        }

        internal FragmentEngine(Activity host, object manager)
        {
            Host = host;
            Manager = manager;
        }

        internal void Commit(Transaction t)
        {
            lock (pending) pending.Add(t);
            UiLoop.Post(ExecutePending);
        }

        internal void ExecutePending()
        {
            // Off the UI thread the work is moved onto it here, where Android throws
            // IllegalStateException instead.
            if (!UiLoop.IsUiThread)
            {
                UiLoop.Invoke(ExecutePending);
                return;
            }
            while (true)
            {
                Transaction t;
                lock (pending)
                {
                    if (pending.Count == 0)
                        return;
                    t = pending[0];
                    pending.RemoveAt(0);
                }
                foreach (var op in t.Ops)
                {
                    op.Removed.AddRange(Added.Where(f => f.Slot.ContainerId == op.Container));
                    op.Removed.ForEach(f => Remove(f, t.BackStack));
                    Add(op.Fragment, op.Container, null);
                }
                if (t.BackStack)
                    backStack.Add(t);
                Host.MenuStale = true;
            }
        }

        internal bool Pop()
        {
            if (!UiLoop.IsUiThread)
                return UiLoop.Invoke(Pop);
            ExecutePending();
            if (backStack.Count == 0)
                return false;
            var t = backStack[^1];
            backStack.RemoveAt(backStack.Count - 1);
            foreach (var op in Enumerable.Reverse(t.Ops))
            {
                Remove(op.Fragment, false);
                op.Removed.ForEach(f => Add(f, op.Container, null));
            }
            Host.MenuStale = true;
            return true;
        }

        /// <summary>Adds a fragment into a container (by id, or the given view) and brings it to the host's level.</summary>
        internal void Add(IFragment fragment, int containerId, ViewGroup container)
        {
            var slot = fragment.Slot;
            slot.Engine = this;
            slot.ContainerId = containerId;
            slot.Container = container;
            Added.Add(fragment);
            MoveTo(fragment, Host.Level);
            Host.MenuStale = true;
        }

        /// <summary>Removes a fragment: kept (view destroyed only) when its transaction is on the back stack.</summary>
        internal void Remove(IFragment fragment, bool keep)
        {
            Added.Remove(fragment);
            MoveTo(fragment, keep ? 1 : 0);
            Host.MenuStale = true;
        }

        internal void Dispatch(int level)
        {
            foreach (var fragment in Added.ToArray())
                MoveTo(fragment, level);
        }

        internal IFragment FindById(int id) =>
            Added.LastOrDefault(f => f.Slot.ContainerId == id) ?? Added.LastOrDefault(f => f.Slot.Root?.Id == id);

        static void MoveTo(IFragment f, int target)
        {
            var s = f.Slot;
            while (s.Level < target)
            {
                switch (s.Level)
                {
                    case 0:
                        s.Level = 1;
                        f.Create();
                        break;
                    case 1:
                        // This stub throws a plain Java.Lang.Exception carrying the message, so a
                        // catch for the IllegalArgumentException that Android throws does not see
                        // it.
                        var container = s.Container ?? s.Engine.Host.Content.Find(s.ContainerId) as ViewGroup
                            ?? throw new Java.Lang.Exception($"IllegalArgumentException: No view found for id 0x{s.ContainerId:x} ({AppPackage.IdName(s.ContainerId)}) for fragment {f.GetType().Name}");
                        s.Container = container;
                        s.Level = 2;
                        s.Root = f.CreateView(s.Engine.Host.LayoutInflater, container);
                        if (s.Root != null)
                            container.AddChild(s.Root);
                        break;
                    case 2:
                        s.Level = 3;
                        f.Start();
                        break;
                    default:
                        s.Level = 4;
                        f.Resume();
                        break;
                }
            }
            while (s.Level > target)
            {
                switch (s.Level)
                {
                    case 4:
                        s.Level = 3;
                        f.Pause();
                        break;
                    case 3:
                        s.Level = 2;
                        f.Stop();
                        break;
                    case 2:
                        s.Level = 1;
                        f.DestroyView();
                        s.Container?.RemoveChild(s.Root);
                        s.Root = null;
                        if (s.ContainerId != 0)
                            s.Container = null;
                        break;
                    default:
                        s.Level = 0;
                        f.Destroy();
                        break;
                }
            }
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly FragmentEngine Engine;

        internal FragmentManager(Activity host) { Engine = new FragmentEngine(host, this); }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(Engine);

        /// <summary>
        /// Always true here, where Android returns false when there was nothing pending.
        /// </summary>
        public bool ExecutePendingTransactions()
        {
            Engine.ExecutePending();
            return true;
        }

        public Fragment FindFragmentById(int id) => Engine.FindById(id) as Fragment;

        public bool PopBackStackImmediate() => Engine.Pop();
    }

    /// <summary>Replace, back stack and transition, committed on the UI loop.</summary>
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentEngine engine;
        readonly FragmentEngine.Transaction transaction = new FragmentEngine.Transaction();

        internal FragmentTransaction(FragmentEngine engine) { this.engine = engine; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            transaction.Ops.Add(new FragmentEngine.Op { Container = containerViewId, Fragment = fragment });
            return this;
        }

        /// <summary>
        /// The name is ignored in this stub.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name)
        {
            transaction.BackStack = true;
            return this;
        }

        /// <summary>
        /// Ignored here, so no transition animation plays.
        /// </summary>
        public FragmentTransaction SetTransition(FragmentTransit transit) => this;

        public int Commit()
        {
            engine.Commit(transaction);
            // Always 0 here, where Android returns the back stack entry id, or a negative number
            // when the transaction was not added to the back stack.
            return 0;
        }
    }

    public class Fragment : Java.Lang.Object, IFragment
    {
        internal readonly FragmentSlot Slot = new FragmentSlot();

        public Activity Activity => Slot.Engine?.Host;

        public FragmentManager FragmentManager => Slot.Engine?.Manager as FragmentManager;

        public View View => Slot.Root;

        /// <summary>
        /// Only stored, and the engine never reads it.
        /// </summary>
        public bool RetainInstance { get; set; }

        public void SetHasOptionsMenu(bool hasMenu)
        {
            Slot.HasMenu = hasMenu;
            if (Activity != null)
                Activity.MenuStale = true;
        }

        public void StartActivity(Intent intent) => ActivityStack.Start(intent, null);

        public void StartActivityForResult(Intent intent, int requestCode) =>
            ActivityStack.Start(intent, (code, data) => OnActivityResult(requestCode, (Result)code, data));

        public string GetString(int resId) => Android.Content.Res.Resources.Instance.GetString(resId);

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => AppPackage.Format(GetString(resId), formatArgs);

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        /// <summary>
        /// The engine never calls OnLowMemory or OnSaveInstanceState, which Android calls on memory
        /// pressure and before the host's state is saved.
        /// </summary>
        public virtual void OnLowMemory() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnPrepareOptionsMenu(IMenu menu) { }

        FragmentSlot IFragment.Slot => Slot;
        /// <summary>
        /// No state is ever restored in this stub, so savedInstanceState is always null, where
        /// Android passes the saved Bundle when a fragment is recreated.
        /// </summary>
        void IFragment.Create() => OnCreate(null);
        View IFragment.CreateView(LayoutInflater inflater, ViewGroup container) => OnCreateView(inflater, container, null);
        void IFragment.Start() => OnStart();
        void IFragment.Resume() => OnResume();
        void IFragment.Pause() => OnPause();
        void IFragment.Stop() => OnStop();
        void IFragment.DestroyView() => OnDestroyView();
        void IFragment.Destroy() => OnDestroy();
        void IFragment.CreateMenu(IMenu menu, MenuInflater inflater) => OnCreateOptionsMenu(menu, inflater);
        void IFragment.PrepareMenu(IMenu menu) => OnPrepareOptionsMenu(menu);
        bool IFragment.ItemSelected(IMenuItem item) => OnOptionsItemSelected(item);
    }
}
