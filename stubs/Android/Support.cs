// Stands in for the Android support library v4 bindings the app calls: the support Fragment, FragmentActivity and
// FragmentManager (run by the same lifecycle engine as Android.App's), FragmentStatePagerAdapter, ViewPager
// (shows the current page's fragment; the device's `select <pager> <page>` turns pages) and DrawerLayout.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    /// <summary>
    /// Imitates the support-library fragment types. Support fragments run through the same
    /// FragmentEngine as platform ones, and FragmentActivity exposes both managers' engines.
    /// ViewPager holds only the current page's fragment, swapping it through the adapter's manager.
    /// </summary>
    public class Fragment : Java.Lang.Object, IFragment
    {
        internal readonly FragmentSlot Slot = new FragmentSlot();

        public FragmentActivity Activity => Slot.Engine?.Host as FragmentActivity;

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }

        FragmentSlot IFragment.Slot => Slot;
        /// <summary>
        /// The bundle is always null here, so a fragment's saved state never comes back as it does
        /// on a device.
        /// </summary>
        void IFragment.Create() => OnCreate(null);
        Android.Views.View IFragment.CreateView(LayoutInflater inflater, ViewGroup container) => OnCreateView(inflater, container, null);
        void IFragment.Start() => OnStart();
        void IFragment.Resume() => OnResume();
        void IFragment.Pause() => OnPause();
        void IFragment.Stop() => OnStop();
        void IFragment.DestroyView() => OnDestroyView();
        void IFragment.Destroy() => OnDestroy();
        /// <summary>
        /// Support fragments get no options-menu calls in this stub, unlike the library's Fragment.
        /// </summary>
        void IFragment.CreateMenu(IMenu menu, MenuInflater inflater) { }
        void IFragment.PrepareMenu(IMenu menu) { }
        bool IFragment.ItemSelected(IMenuItem item) => false;
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly FragmentEngine Engine;

        internal FragmentManager(Activity host) { Engine = new FragmentEngine(host, this); }
    }

    public class FragmentActivity : Activity
    {
        public FragmentActivity() { SupportFragmentManager = new FragmentManager(this); }

        public FragmentManager SupportFragmentManager { get; }

        protected override void OnCreate(Bundle savedInstanceState) => base.OnCreate(savedInstanceState);

        internal override System.Collections.Generic.IEnumerable<FragmentEngine> Engines =>
            new[] { base.FragmentManager.Engine, SupportFragmentManager.Engine };
    }

    public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        internal readonly FragmentManager Manager;

        protected FragmentStatePagerAdapter(FragmentManager fm) { Manager = fm; }

        public abstract Fragment GetItem(int position);
    }
}

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
    }

    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        Android.Support.V4.App.Fragment page;

        public ViewPager(Context context) : base(context) { }

        internal int Current;

        /// <summary>Setting it shows page 0 (on the UI loop, as the layout pass would).</summary>
        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                UiLoop.Post(() => ShowPage(0));
            }
        }

        /// <summary>Shows a page: the fragment adapter's page replaces the one shown.</summary>
        internal void ShowPage(int index)
        {
            if (adapter is not Android.Support.V4.App.FragmentStatePagerAdapter pages || index < 0 || index >= pages.Count)
                return;
            var engine = pages.Manager.Engine;
            if (page != null)
                engine.Remove(page, false);
            Current = index;
            page = pages.GetItem(index);
            engine.Add(page, 0, this);
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context) { }

        public void CloseDrawers() { }
    }
}
