// Stands in for Android.Views of Mono.Android: View and ViewGroup (state only, no drawing or measuring),
// LayoutInflater building views from the app's Resources/layout XML, and the options menu (IMenu, MenuInflater).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Widget;

namespace Android.Views
{
    /// <summary>
    /// Imitates Android.Views without drawing or measuring. A View keeps its id, state and events
    /// and reports Visibility and Enabled changes through PropertyChanged. ViewGroup keeps its
    /// children under a lock, LayoutInflater builds views from layout XML through AppPackage, and
    /// menus hold the items read from menu XML.
    /// </summary>
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2 }

    public enum WindowFeatures { NoTitle = 1 }

    /// <summary>A view keeps its state and raises its events; property changes are also INotifyPropertyChanged.</summary>
    public class View : Java.Lang.Object, INotifyPropertyChanged
    {
        internal int Id;
        internal string Kind;
        internal readonly Context Ctx;
        ViewStates visibility;
        bool enabled = true;

        public View(Context context)
        {
            Ctx = context;
            Kind = GetType().Name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal void Changed(string property) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));

        public event EventHandler Click;

        /// <summary>A tap on the view.</summary>
        internal virtual void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        public ViewStates Visibility
        {
            get => visibility;
            set { if (visibility != value) { visibility = value; Changed(nameof(Visibility)); } }
        }

        public bool Enabled
        {
            get => enabled;
            set { if (enabled != value) { enabled = value; Changed(nameof(Enabled)); } }
        }

        public bool Selected { get; set; }

        public bool Activated { get; set; }

        /// <summary>
        /// Always null, and Width and Height are always 0, since nothing is drawn or laid out; on a
        /// device these give the real background and laid-out size.
        /// </summary>
        public Drawable Background => null;

        public Java.Lang.Object Tag { get; set; }

        public int Width => 0;

        public int Height => 0;

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        /// <summary>
        /// Focus requests always succeed and change nothing.
        /// </summary>
        public bool RequestFocus() => true;

        public bool RequestFocusFromTouch() => true;

        public void SetPadding(int left, int top, int right, int bottom) { }

        public void DestroyDrawingCache() { }

        public View FindViewById(int id) => Find(id);

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual IEnumerable<View> Children => Array.Empty<View>();

        /// <summary>Depth-first search of this view and its children.</summary>
        internal View Find(int id)
        {
            if (id != 0 && Id == id)
                return this;
            foreach (var child in Children)
                if (child.Find(id) is View found)
                    return found;
            return null;
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        internal override IEnumerable<View> Children { get { lock (children) return children.ToArray(); } }

        internal void AddChild(View child) { lock (children) children.Add(child); }

        internal void RemoveChild(View child) { lock (children) children.Remove(child); }

        internal void RemoveAll() { lock (children) children.Clear(); }

        public class LayoutParams : Java.Lang.Object
        {
            public LayoutParams(int width, int height) { }
        }
    }

    /// <summary>Builds views from the app's Resources/layout/NAME.axml (and the framework's simple list rows).</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;

        internal LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = resource switch
            {
                Android.Resource.Layout.SimpleListItem1 or Android.Resource.Layout.SimpleSpinnerItem
                    or Android.Resource.Layout.SimpleSpinnerDropDownItem => new TextView(context) { Id = Android.Resource.Id.Text1 },
                _ => Build(AppPackage.Xml("layout", resource)),
            };
            if (root == null || !attachToRoot)
                return view;
            root.AddChild(view);
            return root;
        }

        View Build(XElement e)
        {
            var name = e.Name.LocalName;
            if (name == "include")
            {
                var included = Build(AppPackage.Xml("layout", AppPackage.Id("layout", ((string)e.Attribute("layout") ?? "").Replace("@layout/", ""))));
                var includeId = AppPackage.ParseId(AppPackage.Attr(e, "id"));
                if (includeId != 0)
                    included.Id = includeId;
                return included;
            }
            var view = Create(name, e.HasElements);
            view.Id = AppPackage.ParseId(AppPackage.Attr(e, "id"));
            if (view is TextView text)
            {
                if (AppPackage.Attr(e, "text") is string t)
                    text.Text = AppPackage.Text(t);
                text.Hint = AppPackage.Text(AppPackage.Attr(e, "hint"));
            }
            view.Visibility = AppPackage.Attr(e, "visibility") switch
            {
                "gone" => ViewStates.Gone,
                "invisible" => ViewStates.Invisible,
                _ => ViewStates.Visible,
            };
            if (view is CompoundButton button)
                button.SetCheckedQuietly(AppPackage.Attr(e, "checked") == "true");
            view.Enabled = AppPackage.Attr(e, "enabled") != "false";
            if (view is ViewGroup group)
                foreach (var child in e.Elements())
                    group.AddChild(Build(child));
            return view;
        }

        View Create(string name, bool hasChildren)
        {
            var c = context;
            switch (name)
            {
                case "TextView": return new TextView(c);
                case "Button": return new Button(c);
                case "EditText": return new EditText(c);
                case "ImageView": return new ImageView(c);
                case "ImageButton": return new ImageButton(c);
                case "ListView": return new ListView(c);
                case "Spinner": return new Spinner(c);
                case "Switch": return new Switch(c);
                case "RatingBar": return new RatingBar(c);
                case "SearchView": return new SearchView(c);
                case "LinearLayout": return new LinearLayout(c);
                case "WebView": return new Android.Webkit.WebView(c);
                case "View": return new View(c);
                case "android.support.v4.widget.DrawerLayout": return new Android.Support.V4.Widget.DrawerLayout(c);
                case "android.support.v4.view.ViewPager": return new Android.Support.V4.View.ViewPager(c);
                case "com.google.android.gms.maps.MapView": return new Android.Gms.Maps.MapView(c);
                case "com.facebook.widget.LoginButton": return new Xamarin.Facebook.Widget.LoginButton(c);
                case "com.facebook.widget.ProfilePictureView": return new Xamarin.Facebook.Widget.ProfilePictureView(c);
            }
            // A tag not listed above becomes a generic View or ViewGroup named by its last dotted
            // part, where Android's inflater throws an InflateException for a class it cannot
            // load.
            var kind = name.Substring(name.LastIndexOf('.') + 1);
            return hasChildren || kind.EndsWith("Layout") || kind.EndsWith("ScrollView")
                ? new ViewGroup(c) { Kind = kind }
                : new View(c) { Kind = kind };
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetActionView(View view);
        void SetShowAsAction(ShowAsAction actionEnum);
    }

    public interface IMenu
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal string Title;
        internal bool Visible = true;
        internal View ActionView;

        public int ItemId { get; internal set; }

        public IMenuItem SetVisible(bool visible) { Visible = visible; return this; }

        public IMenuItem SetActionView(View view) { ActionView = view; return this; }

        /// <summary>
        /// Ignored; the stub keeps no action-bar placement.
        /// </summary>
        public void SetShowAsAction(ShowAsAction actionEnum) { }
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem { ItemId = itemId, Title = title };
            Items.Add(item);
            return item;
        }

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
    }

    /// <summary>Adds the items of the app's Resources/menu/NAME.xml.</summary>
    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater(Context context) { }

        public void Inflate(int menuRes, IMenu menu)
        {
            // Items inside nested menus are added flat to this same menu, with group and order 0,
            // where Android builds a submenu for them.
            foreach (var e in AppPackage.Xml("menu", menuRes).Descendants().Where(d => d.Name.LocalName == "item"))
                menu.Add(0, AppPackage.ParseId(AppPackage.Attr(e, "id")), 0, AppPackage.Text(AppPackage.Attr(e, "title")))
                    .SetVisible(AppPackage.Attr(e, "visible") != "false");
        }
    }
}
