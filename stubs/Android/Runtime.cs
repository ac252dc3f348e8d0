// Stands in for Android.Runtime of Mono.Android, the framework's own resource ids (Android.Resource) and the
// packaging of an app: the app's Resource class, its Resources/ XML files, Assets/ and AndroidManifest.xml,
// all read from the folder of the app's assembly.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Android.Runtime
{
    /// <summary>
    /// Imitates Android.Runtime's attributes and id manager, and acts as the installed package.
    /// AppPackage reads ids by reflection from the app assembly's Resource class. It reads
    /// Resources/values strings and arrays, layout and menu XML and the manifest from the
    /// assembly's folder. Ids and values are cached under one lock, and Init clears the cache.
    /// </summary>
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    /// <summary>The designer calls it; library resource ids need no updating here.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    /// <summary>The installed app: its Resource class, resource files, assets and manifest.</summary>
    internal static class AppPackage
    {
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly object gate = new object();
        static Type applicationType;
        static Dictionary<string, Dictionary<string, int>> ids;      // kind -> name -> id
        static Dictionary<string, Dictionary<int, string>> names;    // kind -> id -> name
        static Dictionary<string, string> strings;
        static Dictionary<string, string[]> arrays;
        static readonly Dictionary<string, int> extraIds = new Dictionary<string, int>();

        /// <summary>Framework ids by their android:id/ name.</summary>
        static readonly Dictionary<string, int> frameworkIds = new Dictionary<string, int>
        {
            ["home"] = Android.Resource.Id.Home,
            ["text1"] = Android.Resource.Id.Text1,
            ["search_mag_icon"] = Android.Widget.SearchView.MagIconId,
        };

        internal static void Init(Type application)
        {
            lock (gate) { applicationType = application; ids = null; strings = null; }
        }

        internal static Assembly Assembly => applicationType?.Assembly;

        internal static string Dir =>
            Assembly != null && Assembly.Location != "" ? Path.GetDirectoryName(Assembly.Location) : AppContext.BaseDirectory;

        static void LoadIds()
        {
            lock (gate)
            {
                if (ids != null)
                    return;
                var byName = new Dictionary<string, Dictionary<string, int>>();
                var byId = new Dictionary<string, Dictionary<int, string>>();
                var resource = FindResourceClass();
                foreach (var nested in resource?.GetNestedTypes() ?? Type.EmptyTypes)
                {
                    var kind = nested.Name.ToLowerInvariant();
                    var n = byName[kind] = new Dictionary<string, int>();
                    var i = byId[kind] = new Dictionary<int, string>();
                    foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        if (f.FieldType != typeof(int))
                            continue;
                        var value = (int)f.GetValue(null);
                        n[f.Name] = value;
                        i.TryAdd(value, f.Name);
                    }
                }
                names = byId;
                ids = byName;
            }
        }

        static Type FindResourceClass()
        {
            if (Assembly == null)
                return null;
            Type[] types;
            try { types = Assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            return types.FirstOrDefault(t => t.Name == "Resource" && t.Namespace == applicationType.Namespace)
                ?? types.FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Id") != null);
        }

        /// <summary>The id of an app resource ("layout", "id", "string", "array", "menu", "raw", "drawable"), 0 if none.</summary>
        internal static int Id(string kind, string name)
        {
            LoadIds();
            return ids.TryGetValue(kind, out var d) && d.TryGetValue(name, out var id) ? id : 0;
        }

        internal static string Name(string kind, int id)
        {
            LoadIds();
            return names.TryGetValue(kind, out var d) && d.TryGetValue(id, out var name) ? name : null;
        }

        /// <summary>The name of a view id: the app's Resource.Id name, a framework name, or null.</summary>
        internal static string IdName(int id)
        {
            if (id == 0)
                return null;
            var name = Name("id", id);
            if (name != null)
                return name;
            lock (extraIds)
                foreach (var pair in frameworkIds.Concat(extraIds))
                    if (pair.Value == id)
                        return pair.Key;
            return null;
        }

        /// <summary>The id that "@+id/x", "@id/x" or "@android:id/x" stands for (ids the Resource class lacks get one).</summary>
        internal static int ParseId(string value)
        {
            // Ids that the Resource class lacks get made-up values counted up from 0x00fe0001, one
            // per distinct name, kept for the life of the process; a real build gives every @+id a
            // fixed id at compile time.
            var m = Regex.Match(value ?? "", @"^@\+?(android:)?id/(.+)$");
            if (!m.Success)
                return 0;
            var name = m.Groups[2].Value;
            var id = m.Groups[1].Success ? frameworkIds.GetValueOrDefault(name) : Id("id", name);
            if (id != 0)
                return id;
            lock (extraIds)
            {
                var key = m.Groups[1].Value + name;
                if (!extraIds.TryGetValue(key, out id))
                    extraIds[key] = id = 0x00fe0000 + extraIds.Count + 1;
                return id;
            }
        }

        internal static int FrameworkId(string name) => frameworkIds.GetValueOrDefault(name);

        static void LoadValues()
        {
            lock (gate)
            {
                if (strings != null)
                    return;
                var s = new Dictionary<string, string>();
                var a = new Dictionary<string, string[]>();
                var dir = Path.Combine(Dir, "Resources", "values");
                if (Directory.Exists(dir))
                    foreach (var file in Directory.GetFiles(dir, "*.xml"))
                        foreach (var e in XDocument.Load(file).Root.Elements())
                        {
                            var name = (string)e.Attribute("name");
                            if (name == null)
                                continue;
                            if (e.Name.LocalName == "string")
                                s[name] = Unescape(e.Value);
                            else if (e.Name.LocalName == "string-array")
                                a[name] = e.Elements("item").Select(i => Unescape(i.Value)).ToArray();
                        }
                arrays = a;
                strings = s;
            }
        }

        static string Unescape(string value)
        {
            value = value.Trim();
            if (value.Length > 1 && value[0] == '"' && value[^1] == '"')
                value = value[1..^1];
            return Regex.Replace(value, @"\\(.)", m => m.Groups[1].Value switch { "n" => "\n", "t" => "\t", var c => c });
        }

        internal static string GetString(string name)
        {
            LoadValues();
            return strings.TryGetValue(name, out var value) ? value : null;
        }

        /// <summary>A layout or menu attribute's text: "@string/x" is looked up, anything else is taken as it is.</summary>
        internal static string Text(string value)
        {
            if (value != null && value.StartsWith("@string/"))
                return GetString(value.Substring(8)) ?? value;
            return value;
        }

        internal static string[] GetArray(int id)
        {
            LoadValues();
            var name = Name("array", id);
            if (name == null || !arrays.TryGetValue(name, out var items))
                throw new Java.Lang.Exception($"Resources$NotFoundException: Array resource ID #0x{id:x}");
            return items.Select(Text).ToArray();
        }

        /// <summary>Resources/layout/NAME.axml (or .xml), or Resources/menu/NAME.xml, of the app.</summary>
        internal static XElement Xml(string kind, int id)
        {
            var name = Name(kind, id) ?? throw new Java.Lang.Exception($"Resources$NotFoundException: Resource ID #0x{id:x}");
            var dir = Path.Combine(Dir, "Resources", kind);
            var file = Directory.Exists(dir)
                ? Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
                : null;
            if (file == null)
                throw new Java.Lang.Exception($"Resources$NotFoundException: {kind} file for {name} not found in {dir}");
            return XDocument.Load(file).Root;
        }

        internal static string Attr(XElement e, string name) =>
            (string)e.Attribute(XName.Get(name, AndroidNs)) ?? e.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value;

        static XElement Manifest()
        {
            var file = Path.Combine(Dir, "Properties", "AndroidManifest.xml");
            return File.Exists(file) ? XDocument.Load(file).Root : null;
        }

        internal static string PackageName => (string)Manifest()?.Attribute("package") ?? Assembly?.GetName().Name;

        internal static string VersionName => (string)Manifest()?.Attribute(XName.Get("versionName", AndroidNs));

        internal static string Label => Text((string)Manifest()?.Element("application")?.Attribute(XName.Get("label", AndroidNs)));

        internal static string AssetPath(string path) => Path.Combine(Dir, "Assets", path);

        /// <summary>Fills a Java format string (%s, %d, %1$s, %.2f, %%, %n) with the arguments.</summary>
        internal static string Format(string format, object[] args)
        {
            int next = 0;
            // Width and flags are matched but dropped, and every conversion other than f and d
            // prints the argument's text. So %05d of 7 gives "7" where Java gives "00007", and %x
            // of 255 gives "255" where Java gives "ff". A missing argument or a non-numeric %d
            // gives text where Java's String.format throws.
            return Regex.Replace(format ?? "", @"%(?:(\d+)\$)?[-#+ 0,(]*\d*(?:\.(\d+))?([a-zA-Z%])", m =>
            {
                var conversion = m.Groups[3].Value;
                if (conversion == "%")
                    return "%";
                if (conversion == "n")
                    return "\n";
                var index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                var arg = index < args.Length ? args[index] : null;
                object value = arg is Java.Lang.Object j && j.Value != null ? j.Value : arg;
                if ((conversion == "f" || conversion == "d") && value is IConvertible c && value is not string)
                    return conversion == "f"
                        ? c.ToDouble(CultureInfo.InvariantCulture).ToString("F" + (m.Groups[2].Success ? m.Groups[2].Value : "6"), CultureInfo.InvariantCulture)
                        : c.ToInt64(CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                return value?.ToString() ?? "null";
            });
        }
    }
}

namespace Android
{
    /// <summary>The framework's own resource ids the app names (values are the stand-in's own).</summary>
    public sealed class Resource
    {
        public static class Id
        {
            public const int Home = 0x01020001;
            public const int Text1 = 0x01020002;
        }

        public static class Layout
        {
            public const int SimpleListItem1 = 0x01090001;
            public const int SimpleSpinnerItem = 0x01090002;
            public const int SimpleSpinnerDropDownItem = 0x01090003;
        }

        public static class Attribute
        {
            public const int AlertDialogIcon = 0x01010001;
        }
    }
}
