// The stand-in device (for an Android phone running the app): starts the app the way Android does, takes the
// user's taps, typing, GPS fixes and map pans as text commands, and prints what is on the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Gms.Location;
using Android.Gms.Maps;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using AndroidHUD;

namespace AndroidHost
{
    /// <summary>
    /// One device per process (the app's singletons allow one app): Start creates it once, later calls return it.
    /// Commands: screen | tap &lt;id, label or text&gt; | tap &lt;list-id&gt; &lt;row&gt; | type &lt;id&gt; &lt;text&gt; |
    /// check &lt;id&gt; on|off | rate &lt;id&gt; &lt;n&gt; | select &lt;spinner-or-pager-id&gt; &lt;n&gt; | menu &lt;item-id, label or home&gt; |
    /// back | gps &lt;lat&gt; &lt;lon&gt; | pan &lt;lat&gt; &lt;lon&gt; | location on|off | wait &lt;seconds&gt;.
    /// </summary>
    public sealed class Device
    {
        static readonly object gate = new object();
        static Device current;
        readonly List<string> crashes = new List<string>();
        int intentsShown;

        Device(string dataDir) { DataDir = dataDir; }

        /// <summary>The running device, or null before Start.</summary>
        public static Device Current => current;

        /// <summary>The folder that holds the app's files (HOME and the XDG data and config folders point into it).</summary>
        public string DataDir { get; }

        /// <summary>
        /// Starts the app: points HOME, XDG_DATA_HOME and XDG_CONFIG_HOME into dataDir (default: the system temp
        /// folder's rideshare-device-FACEBOOK_ID), creates the [Application] class, calls OnCreate and starts the
        /// MainLauncher activity. Once started, later calls return the same device (dataDir is then ignored).
        /// </summary>
        public static Device Start(string dataDir = null)
        {
            lock (gate)
            {
                if (current != null)
                    return current;
                var account = Environment.GetEnvironmentVariable("FACEBOOK_ID") is { Length: > 0 } id ? id : "1000001";
                dataDir = Path.GetFullPath(dataDir ?? Path.Combine(Path.GetTempPath(), "rideshare-device-" + account));
                var config = Path.Combine(dataDir, ".config");
                var data = Path.Combine(dataDir, ".local", "share");
                Directory.CreateDirectory(config);
                Directory.CreateDirectory(data);
                Environment.SetEnvironmentVariable("HOME", dataDir);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
                var appType = FindApplication()
                    ?? throw new InvalidOperationException("no [Application] class deriving from Android.App.Application is loaded or beside " + AppContext.BaseDirectory);
                var device = new Device(dataDir);
                device.Run(() =>
                {
                    // Unlike Android, which builds the Application object through JNI with a live
                    // Java handle, this calls its (IntPtr, JniHandleOwnership) constructor with a
                    // zero handle and then calls OnCreate directly. Any Java-side state is
                    // therefore absent.
                    var app = (Application)Activator.CreateInstance(appType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                    app.OnCreate();
                });
                var launcher = SafeTypes(appType.Assembly).FirstOrDefault(t =>
                    typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>() is { MainLauncher: true });
                // Only the activity whose ActivityAttribute has MainLauncher set is started. If
                // the app has no such activity, the Application is still created but no screen
                // opens.
                if (launcher != null)
                    device.Run(() => Application.Context.StartActivity(launcher));
                current = device;
                device.Settle();
                return device;
            }
        }

        /// <summary>The foreground activity (null when the app has none left).</summary>
        public Activity Activity => UiLoop.Invoke(() => ActivityStack.Top);

        /// <summary>Every intent that went outside the app since start (dialer, e-mail, browser, maps, share, settings).</summary>
        public IReadOnlyList<Intent> OutsideIntents
        {
            get { lock (ActivityStack.Outside) return ActivityStack.Outside.ToArray(); }
        }

        /// <summary>Every crash (exception thrown by work on the UI loop) since start.</summary>
        public IReadOnlyList<string> Crashes
        {
            get { TakeCrashes(); lock (crashes) return crashes.ToArray(); }
        }

        /// <summary>Runs the action on the app's UI thread and waits for it.</summary>
        public void RunOnUiThread(Action action) => UiLoop.Invoke(action);

        /// <summary>Runs one command, lets the UI loop settle, and returns the screen (after a "! ..." line if the command could not be done).</summary>
        public string Do(string command)
        {
            string note;
            try { note = Execute(command.Trim()); }
            catch (Exception e) { note = e.Message; }
            Settle();
            var screen = Screen();
            return note == null ? screen : "! " + note + "\n" + screen;
        }

        /// <summary>What the screen shows now; outside intents and crashes appear on the first screen after they happen.</summary>
        public string Screen() => UiLoop.Invoke(Render);

        /// <summary>Polls the screen (the app runs meanwhile) until the predicate holds or the timeout passes.</summary>
        public bool WaitFor(Func<string, bool> screenPredicate, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (true)
            {
                if (screenPredicate(Screen()))
                    return true;
                if (DateTime.UtcNow > end)
                    return false;
                Thread.Sleep(100);
            }
        }

        /// <summary>Polls until the screen contains the text.</summary>
        public bool WaitFor(string text, TimeSpan timeout) => WaitFor(s => s.Contains(text), timeout);

        /// <summary>An intent as the screen shows it: action, data, type, package, flags and extras.</summary>
        public static string Describe(Intent intent)
        {
            var sb = new StringBuilder(intent.action ?? intent.component?.Name ?? "(no action)");
            if (intent.data != null) sb.Append(" data=").Append(intent.data);
            if (intent.mimeType != null) sb.Append(" type=").Append(intent.mimeType);
            if (intent.package != null) sb.Append(" package=").Append(intent.package);
            if (intent.flags != 0) sb.Append(" flags=").Append(intent.flags);
            foreach (var e in intent.Extras)
                sb.Append(' ').Append(e.Key).Append('=').Append(e.Value is string[] a ? "[" + string.Join(", ", a) + "]" : Convert.ToString(e.Value, CultureInfo.InvariantCulture));
            return sb.ToString();
        }

        void Run(Action action)
        {
            try { UiLoop.Invoke(action); }
            catch (Exception e) { UiLoop.Crash(e); }
        }

        /// <summary>Waits until the UI loop is idle and posted work has settled (at most 3 s).</summary>
        void Settle()
        {
            var end = DateTime.UtcNow.AddSeconds(3);
            long seen;
            do
            {
                seen = UiLoop.Posted;
                UiLoop.WaitIdle(end - DateTime.UtcNow);
                Thread.Sleep(100);
            } while (UiLoop.Posted != seen && DateTime.UtcNow < end);
        }

        static Type FindApplication()
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies().ToList();
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                try
                {
                    var name = AssemblyName.GetAssemblyName(file);
                    if (assemblies.All(a => a.GetName().Name != name.Name))
                        assemblies.Add(Assembly.Load(name));
                }
                catch (Exception) { }
            }
            return assemblies
                .Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == "Mono.Android"))
                .SelectMany(SafeTypes)
                .FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute), false));
        }

        static IEnumerable<Type> SafeTypes(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        void TakeCrashes()
        {
            lock (crashes)
                while (UiLoop.Crashes.TryDequeue(out var crash))
                    crashes.Add(crash);
        }

        // ---- commands (run on the UI loop) ----

        string Execute(string command)
        {
            var m = Regex.Match(command, @"^(\S+)\s*(.*)$");
            var verb = m.Groups[1].Value.ToLowerInvariant();
            var rest = m.Groups[2].Value.Trim();
            var args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (verb)
            {
                case "screen":
                    return null;
                case "wait":
                    Thread.Sleep(TimeSpan.FromSeconds(Number(args, 0)));
                    return null;
                case "gps":
                    LocationClient.Deliver(Number(args, 0), Number(args, 1));
                    return null;
                case "location":
                    LocationManager.Enabled = rest != "off";
                    return null;
            }
            string note = null;
            Run(() => note = verb switch
            {
                "tap" => Tap(rest),
                "type" => TypeText(args.FirstOrDefault(), Regex.Match(rest, @"^\S+\s(.*)$").Groups[1].Value),
                "check" => Check(args.FirstOrDefault(), args.ElementAtOrDefault(1) != "off"),
                "rate" => Rate(args.FirstOrDefault(), (float)Number(args, 1)),
                "select" => Select(args.FirstOrDefault(), (int)Number(args, 1)),
                "menu" => Menu(rest),
                "back" => Back(),
                "pan" => Pan(Number(args, 0), Number(args, 1)),
                _ => "unknown command: " + verb,
            });
            return note;
        }

        static double Number(string[] args, int index) =>
            double.Parse(args.ElementAtOrDefault(index) ?? throw new ArgumentException("a number is missing"), CultureInfo.InvariantCulture);

        static string IdName(View v) => AppPackage.IdName(v.Id);

        static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        static AlertDialog TopDialog()
        {
            lock (AlertDialog.Showing) return AlertDialog.Showing.LastOrDefault();
        }

        /// <summary>The visible views the user can reach: the top dialog's while one is open, else the activity's.</summary>
        static IEnumerable<(View View, ListView List, int Row)> Reachable()
        {
            var dialog = TopDialog();
            var root = dialog != null ? dialog.View : ActivityStack.Top?.Content;
            return root == null ? Enumerable.Empty<(View, ListView, int)>() : Visible(root, null, -1);
        }

        static IEnumerable<(View View, ListView List, int Row)> Visible(View v, ListView list, int row)
        {
            if (v.Visibility != ViewStates.Visible)
                yield break;
            yield return (v, list, row);
            if (v is AdapterView adapterView)
            {
                var rows = adapterView.EnsureRows();
                for (var i = 0; i < rows.Count; i++)
                    foreach (var r in Visible(rows[i], v as ListView, i))
                        yield return r;
                yield break;
            }
            foreach (var child in v.Children)
                foreach (var r in Visible(child, list, row))
                    yield return r;
        }

        static View Find(string id) => Reachable().Select(r => r.View).FirstOrDefault(v => IdName(v) == id);

        string Tap(string target)
        {
            var rowTap = Regex.Match(target, @"^(\S+)\s+(\d+)$");
            if (rowTap.Success && Find(rowTap.Groups[1].Value) is ListView listView)
                return ClickRow(listView, int.Parse(rowTap.Groups[2].Value));
            var dialog = TopDialog();
            if (dialog != null)
            {
                var index = dialog.Buttons.FindIndex(b => Same(b.Label, target));
                if (index >= 0)
                {
                    dialog.Press(index);
                    return null;
                }
            }
            else if (MenuItemFor(target) is Android.Views.MenuItem item)
                return SelectItem(item);
            var hit = Reachable().FirstOrDefault(r => IdName(r.View) == target);
            if (hit.View == null)
                hit = Reachable().FirstOrDefault(r => r.View is TextView t && Same(t.Text, target));
            if (hit.View == null)
                return dialog != null ? $"nothing to tap in the dialog: {target}" : $"nothing to tap: {target}";
            if (hit.List != null && !(hit.View is Button))
                return ClickRow(hit.List, hit.Row);
            if (!hit.View.Enabled)
                return target + " is disabled";
            hit.View.PerformClick();
            return null;
        }

        static string ClickRow(ListView list, int row)
        {
            if (row >= list.EnsureRows().Count)
                return $"{IdName(list)} has no row {row}";
            if (!list.Enabled)
                return $"{IdName(list)} is disabled";
            list.PerformItemClick(row);
            return null;
        }

        static string TypeText(string id, string text)
        {
            switch (Find(id ?? ""))
            {
                case SearchView search:
                    search.Type(text);
                    return null;
                case EditText field when field.Enabled:
                    field.Type(text);
                    return null;
                case null:
                    return "no field " + id;
                default:
                    return id + " takes no typing";
            }
        }

        static string Check(string id, bool on)
        {
            if (Find(id ?? "") is not CompoundButton button)
                return "no switch " + id;
            if (!button.Enabled)
                return id + " is disabled";
            // Unlike a real tap on a CompoundButton, which flips its state, this sets the state
            // that was asked for. "check x on" therefore leaves a switch that is already on as it
            // is.
            button.Checked = on;
            return null;
        }

        static string Rate(string id, float rating)
        {
            if (Find(id ?? "") is not RatingBar bar)
                return "no rating bar " + id;
            bar.Rating = rating;
            return null;
        }

        static string Select(string id, int index)
        {
            switch (Find(id ?? ""))
            {
                case Spinner spinner when index >= 0 && index < (spinner.Adapter?.Count ?? 0):
                    spinner.Select(index);
                    return null;
                case ViewPager pager when index >= 0 && index < (pager.Adapter?.Count ?? 0):
                    pager.ShowPage(index);
                    return null;
                default:
                    return $"nothing to select at {id} {index}";
            }
        }

        static Android.Views.MenuItem MenuItemFor(string target) =>
            ActivityStack.Top?.GetMenu().Items.FirstOrDefault(i => i.Visible && (AppPackage.IdName(i.ItemId) == target || Same(Label(i), target)));

        static string Menu(string target)
        {
            var top = ActivityStack.Top;
            if (top == null)
                return "no activity";
            if (TopDialog() != null)
                return "a dialog is open";
            if (target == "home" || target == "up")
            {
                var bar = top.ActionBar;
                if (bar == null || !bar.HomeAsUp && !bar.HomeEnabled)
                    return "no home button";
                // On Android the up button reaches OnOptionsItemSelected as a menu item whose id
                // is android.R.id.home. Here a bare item with only that id set is built and passed
                // in, so the item has no title, icon or other fields.
                top.SelectMenuItem(new Android.Views.MenuItem { ItemId = Android.Resource.Id.Home });
                return null;
            }
            return MenuItemFor(target) is Android.Views.MenuItem item ? SelectItem(item) : "no menu item " + target;
        }

        static string SelectItem(Android.Views.MenuItem item)
        {
            if (item.ActionView != null)
                item.ActionView.PerformClick();
            else
                ActivityStack.Top.SelectMenuItem(item);
            return null;
        }

        static string Back()
        {
            var dialog = TopDialog();
            if (dialog != null)
            {
                if (dialog.Cancelable)
                    dialog.Dismiss();
                return null;
            }
            var hud = AndHUD.Shared;
            if (hud.Kind != null && hud.CancelCallback != null)
            {
                var cancel = hud.CancelCallback;
                hud.Dismiss(null);
                cancel();
                return null;
            }
            if (ActivityStack.Top == null)
                return "no activity";
            ActivityStack.Top.OnBackPressed();
            return null;
        }

        static string Pan(double latitude, double longitude)
        {
            if (TopDialog() != null)
                return "a dialog is open";
            var map = Reachable().Select(r => r.View).OfType<MapView>().FirstOrDefault()?.Map;
            if (map == null)
                return "no map on the screen";
            if (!map.UiSettings.ScrollGesturesEnabled)
                return "the map does not move (gestures are off)";
            map.Move(CameraUpdateFactory.NewLatLng(new Android.Gms.Maps.Model.LatLng(latitude, longitude)));
            return null;
        }

        // ---- the screen (rendered on the UI loop) ----

        static string F(double d) => d.ToString("0.######", CultureInfo.InvariantCulture);

        static string Quote(string s) => "\"" + (s ?? "").Replace("\n", "\\n") + "\"";

        static string Label(Android.Views.MenuItem item) => item.Title ?? (item.ActionView as TextView)?.Text;

        string Render()
        {
            var sb = new StringBuilder();
            var top = ActivityStack.Top;
            if (top == null)
                sb.AppendLine("activity: none");
            else
            {
                sb.Append("activity: ").Append(top.GetType().Name);
                if (top.ActionBar is ActionBar bar)
                    sb.Append(' ').Append(Quote(bar.Title)).Append(bar.HomeAsUp ? " up" : "");
                sb.AppendLine();
                try
                {
                    var items = top.GetMenu().Items.Where(i => i.Visible).ToList();
                    if (items.Count > 0)
                        sb.AppendLine("menu: " + string.Join(" | ", items.Select(i =>
                            (AppPackage.IdName(i.ItemId) is string n ? n + " " : "") + Quote(Label(i)))));
                    foreach (var child in top.Content.Children)
                        Tree(sb, child, 1);
                }
                catch (Exception e) { UiLoop.Crash(e); }
            }
            List<AlertDialog> dialogs;
            lock (AlertDialog.Showing)
            {
                AlertDialog.Showing.RemoveAll(d => d.Owner is Activity { Level: 0, Finishing: true });
                dialogs = AlertDialog.Showing.ToList();
            }
            foreach (var d in dialogs)
            {
                sb.Append("dialog ").Append(Quote(d.Title));
                if (d.Message != null)
                    sb.Append(": ").Append(d.Message.Replace("\n", "\\n"));
                sb.AppendLine();
                if (d.View != null)
                    Tree(sb, d.View, 1);
                sb.AppendLine("  buttons: " + string.Join(" ", d.Buttons.OrderBy(b => b.Which).Select(b => "[" + b.Label + "]")));
            }
            var hud = AndHUD.Shared;
            lock (hud)
                if (hud.Kind != null)
                {
                    if (hud.Until is DateTime until && until < DateTime.UtcNow)
                        hud.Kind = null;
                    else
                        sb.AppendLine((hud.Kind == "status" ? "hud: " : "hud " + hud.Kind + ": ") + hud.Status);
                }
            lock (Toast.Shown)
            {
                Toast.Shown.RemoveAll(t => t.Until < DateTime.UtcNow);
                Toast.Shown.ForEach(t => sb.AppendLine("toast: " + t.Text));
            }
            lock (PowerManager.Held)
                PowerManager.Held.ForEach(w => sb.AppendLine("wake lock: " + w.Tag));
            lock (Android.Media.MediaPlayer.Playing)
                Android.Media.MediaPlayer.Playing.ForEach(p => sb.AppendLine("sound playing: " + p.Sound));
            lock (ActivityStack.Outside)
            {
                foreach (var intent in ActivityStack.Outside.Skip(intentsShown))
                    sb.AppendLine("intent: " + Describe(intent));
                intentsShown = ActivityStack.Outside.Count;
            }
            while (UiLoop.Crashes.TryDequeue(out var crash))
            {
                lock (crashes) crashes.Add(crash);
                sb.AppendLine("crash: " + crash);
            }
            return sb.ToString().TrimEnd('\n') + "\n";
        }

        static void Tree(StringBuilder sb, View v, int depth)
        {
            if (v.Visibility != ViewStates.Visible)
                return;
            var line = Line(v);
            if (line != null)
                sb.Append(' ', depth++ * 2).AppendLine(line);
            switch (v)
            {
                case AdapterView list:
                    var rows = list.EnsureRows();
                    for (var i = 0; i < rows.Count; i++)
                        if (rows[i].Visibility == ViewStates.Visible)
                            sb.Append(' ', depth * 2).Append('[').Append(i).Append("] ").AppendLine(RowText(rows[i]));
                    return;
                case MapView { Map: GoogleMap map }:
                    lock (map.Markers)
                        foreach (var marker in map.Markers)
                            sb.Append(' ', depth * 2).Append("marker ").Append(Quote(marker.Title)).Append(' ')
                                .Append(marker.Position == null ? "?" : F(marker.Position.Latitude) + "," + F(marker.Position.Longitude))
                                .AppendLine(marker.Icon != null ? " " + marker.Icon : "");
                    return;
            }
            foreach (var child in v.Children)
                Tree(sb, child, depth);
        }

        /// <summary>Kind, id name and state of a view; null for an unnamed container or an empty unnamed view.</summary>
        static string Line(View v)
        {
            var id = IdName(v);
            var state = new List<string>();
            switch (v)
            {
                case CompoundButton b:
                    if (b.Text != "") state.Add(Quote(b.Text));
                    state.Add(b.Checked ? "on" : "off");
                    break;
                case TextView t:
                    if (t.Text != "" || id != null) state.Add(Quote(t.Text));
                    if (t.Text == "" && t.Hint != null) state.Add("hint " + Quote(t.Hint));
                    break;
                case RatingBar r:
                    state.Add("rating " + F(r.Rating));
                    break;
                case ImageView i when i.Image != null:
                    state.Add("image " + i.Image);
                    break;
                case Android.Webkit.WebView w:
                    state.Add("url " + w.Url);
                    break;
                case Xamarin.Facebook.Widget.ProfilePictureView p:
                    state.Add("profile " + p.ProfileId);
                    break;
                case SearchView s:
                    state.Add("query " + Quote(s.Query));
                    if (s.QueryHint != null) state.Add("hint " + Quote(s.QueryHint));
                    break;
                case Spinner sp:
                    state.Add("selected " + sp.SelectedItemPosition);
                    break;
                case ViewPager pager:
                    state.Add($"page {pager.Current}/{pager.Adapter?.Count ?? 0}");
                    break;
                case MapView { Map: GoogleMap map }:
                    var c = map.CameraPosition;
                    state.Add($"camera {F(c.Target.Latitude)},{F(c.Target.Longitude)} zoom {F(c.Zoom)}");
                    if (!map.UiSettings.ScrollGesturesEnabled) state.Add("locked");
                    break;
            }
            if (!v.Enabled)
                state.Add("disabled");
            if (id == null && state.Count == 0 && !(v is AdapterView || v is MapView))
                return null;
            return string.Join(" ", new[] { v.Kind, id }.Concat(state).Where(s => s != null));
        }

        static string RowText(View row)
        {
            var parts = Visible(row, null, -1).Select(r => r.View).Select(v => v switch
            {
                CompoundButton b => (IdName(b) ?? "switch") + (b.Checked ? " on" : " off"),
                TextView t when t.Text.Trim() != "" => t.Text.Trim(),
                _ => null,
            }).Where(s => s != null);
            return string.Join(" | ", parts);
        }
    }
}
