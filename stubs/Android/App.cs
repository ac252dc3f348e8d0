// Stands in for Android.App of Mono.Android: Application, Activity (lifecycle, content view, options menu,
// results), ActionBar, the [Application]/[Activity] attributes, and the activity stack of the device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool Debuggable { get; set; }
        public string Label { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
    }

    public enum Result { Canceled = 0, Ok = -1 }

    public enum FragmentTransit { FragmentOpen = 4097, FragmentFade = 4099 }

    public class Application : Context
    {
        /// <summary>The application context: the running app's Application object.</summary>
        public static Context Context { get; private set; }

        /// <summary>
        /// The JNI handle and ownership arguments are ignored in this stub; in Mono.Android they
        /// bind the object to its Java peer.
        /// </summary>
        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
            Context = this;
            AppPackage.Init(GetType());
        }

        public virtual void OnCreate() { }
    }

    public class ActionBar : Java.Lang.Object
    {
        readonly Activity activity;
        string title;

        internal ActionBar(Activity activity) { this.activity = activity; }

        internal bool HomeAsUp, HomeEnabled;

        public string Title
        {
            get => title ?? activity.Title;
            set => title = value;
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { HomeAsUp = showHomeAsUp; }

        public void SetHomeButtonEnabled(bool enabled) { HomeEnabled = enabled; }
    }

    public class Activity : Context
    {
        /// <summary>0 not created or destroyed, 2 created, 3 started, 4 resumed (the fragment levels).</summary>
        internal int Level;
        internal bool Finishing, NoTitle, MenuStale = true;
        internal readonly ViewGroup Content;
        internal Menu OptionsMenu;
        internal Action<int, Intent> OnResult;
        internal int ResultCode;
        internal Intent ResultData;
        readonly ActionBar actionBar;
        LayoutInflater inflater;
        string title;

        public Activity()
        {
            Content = new ViewGroup(this) { Kind = "content" };
            actionBar = new ActionBar(this);
            FragmentManager = new FragmentManager(this);
        }

        /// <summary>Null when the window has no title bar (RequestWindowFeature(NoTitle)).</summary>
        public ActionBar ActionBar => NoTitle ? null : actionBar;

        public FragmentManager FragmentManager { get; }

        public LayoutInflater LayoutInflater => inflater ??= new LayoutInflater(this);

        public MenuInflater MenuInflater => new MenuInflater(this);

        public Intent Intent { get; set; }

        public string Title
        {
            get => title ?? GetType().GetCustomAttribute<ActivityAttribute>()?.Label ?? AppPackage.Label ?? "";
            set => title = value;
        }

        /// <summary>Runs at once on the UI thread, else posts to it.</summary>
        public void RunOnUiThread(Action action)
        {
            if (UiLoop.IsUiThread)
                action();
            else
                UiLoop.Post(action);
        }

        public void SetContentView(int layoutResID)
        {
            Content.RemoveAll();
            LayoutInflater.Inflate(layoutResID, Content, true);
        }

        public T FindViewById<T>(int id) where T : View => (T)Content.Find(id);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = (int)resultCode;
            ResultData = data;
        }

        public void Finish() => ActivityStack.Finish(this);

        /// <summary>
        /// Always returns true and never checks when it is called, unlike Android, which throws if
        /// a feature is requested after content has been added.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId)
        {
            NoTitle |= featureId == WindowFeatures.NoTitle;
            return true;
        }

        public void StartActivityForResult(Intent intent, int requestCode) =>
            ActivityStack.Start(intent, (code, data) => OnActivityResult(requestCode, (Result)code, data));

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }

        /// <summary>Pops the fragment back stack, else finishes.</summary>
        public virtual void OnBackPressed()
        {
            if (!FragmentManager.PopBackStackImmediate())
                Finish();
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        internal virtual IEnumerable<FragmentEngine> Engines => new[] { FragmentManager.Engine };

        void Dispatch(int level)
        {
            foreach (var engine in Engines)
                engine.Dispatch(level);
        }

        internal void PerformCreate()
        {
            Level = 2;
            // Always passes a null bundle, unlike Android, which passes the saved instance state
            // when an activity is recreated.
            OnCreate(null);
        }

        internal void PerformStart() { OnStart(); Level = 3; Dispatch(3); }

        internal void PerformResume() { OnResume(); Level = 4; Dispatch(4); MenuStale = true; }

        internal void PerformPause() { Dispatch(3); Level = 3; OnPause(); }

        internal void PerformStop() { Dispatch(2); Level = 2; OnStop(); }

        internal void PerformDestroy() { Dispatch(0); Level = 0; OnDestroy(); }

        /// <summary>The options menu, built again (create, then prepare) when something invalidated it.</summary>
        internal Menu GetMenu()
        {
            if (OptionsMenu != null && !MenuStale)
                return OptionsMenu;
            MenuStale = false;
            var menu = new Menu();
            var inflater = MenuInflater;
            var fragments = Engines.SelectMany(e => e.Added.ToArray()).Where(f => f.Slot.HasMenu).ToList();
            var show = OnCreateOptionsMenu(menu);
            fragments.ForEach(f => f.CreateMenu(menu, inflater));
            show &= OnPrepareOptionsMenu(menu);
            fragments.ForEach(f => f.PrepareMenu(menu));
            return OptionsMenu = show ? menu : new Menu();
        }

        internal bool SelectMenuItem(IMenuItem item) =>
            OnOptionsItemSelected(item) || Engines.SelectMany(e => e.Added.ToArray()).Any(f => f.Slot.HasMenu && f.ItemSelected(item));
    }

    /// <summary>The device's task: the app's activities, and the intents that went outside the app.</summary>
    internal static class ActivityStack
    {
        /// <summary>Bottom to top; touched on the UI loop only.</summary>
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<Intent> Outside = new List<Intent>();

        internal static Activity Top => Stack.Count > 0 ? Stack[^1] : null;

        internal static void RecordOutside(Intent intent)
        {
            lock (Outside) Outside.Add(intent);
        }

        internal static void Start(Intent intent, Action<int, Intent> onResult)
        {
            var type = intent.component;
            if (type == null || !typeof(Activity).IsAssignableFrom(type))
            {
                // An intent that names no activity class, such as a view intent for a URL, is only
                // recorded here, unlike Android, which resolves it and starts another app or
                // throws if none can handle it.
                RecordOutside(intent);
                return;
            }
            UiLoop.Post(() => Launch(type, intent, onResult));
        }

        static void Launch(Type type, Intent intent, Action<int, Intent> onResult)
        {
            var below = Top;
            if (intent.flags.HasFlag(ActivityFlags.ClearTask) && intent.flags.HasFlag(ActivityFlags.NewTask))
            {
                foreach (var old in Enumerable.Reverse(Stack.ToList()))
                {
                    Stack.Remove(old);
                    if (old.Level == 4) old.PerformPause();
                    if (old.Level == 3) old.PerformStop();
                    old.PerformDestroy();
                }
                below = null;
            }
            else if (below?.Level == 4)
                below.PerformPause();
            Activity activity;
            // Built through its parameterless constructor on the UI loop, unlike Android, which
            // creates the activity through the framework with a Java peer.
            try { activity = (Activity)Activator.CreateInstance(type); }
            catch (TargetInvocationException e) when (e.InnerException != null) { throw e.InnerException; }
            activity.Intent = intent;
            activity.OnResult = onResult;
            Stack.Add(activity);
            activity.PerformCreate();
            activity.PerformStart();
            activity.PerformResume();
            if (below != null && below.Level == 3)
                below.PerformStop();
        }

        internal static void Finish(Activity activity)
        {
            activity.Finishing = true;
            UiLoop.Post(() =>
            {
                if (!Stack.Contains(activity))
                    return;
                var wasTop = Top == activity;
                Stack.Remove(activity);
                if (activity.Level == 4)
                    activity.PerformPause();
                activity.OnResult?.Invoke(activity.ResultCode, activity.ResultData);
                if (wasTop && Top != null)
                {
                    if (Top.Level < 3)
                        Top.PerformStart();
                    Top.PerformResume();
                }
                if (activity.Level == 3)
                    activity.PerformStop();
                activity.PerformDestroy();
            });
        }
    }
}
