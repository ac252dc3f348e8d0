// Stands in for Android.Content of Mono.Android (Context, Intent, ActivityFlags, DialogClickEventArgs) and its
// PM (PackageManager) and Res (Resources, AssetManager) parts, reading the app's manifest and resource files.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string PowerService = "power";

        /// <summary>
        /// Only the power and location names give a service in this stub. Any other name, such as
        /// connectivity or window, gives null here, where Android returns that system service.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => name switch
        {
            "power" => Android.OS.PowerManager.Instance,
            "location" => Android.Locations.LocationManager.Instance,
            _ => null,
        };

        /// <summary>Starts one of the app's activities; any other intent is recorded as going outside the app.</summary>
        public void StartActivity(Intent intent) => ActivityStack.Start(intent, null);

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public AssetManager Assets => AssetManager.Instance;

        public PackageManager PackageManager => PackageManager.Instance;

        public string PackageName => AppPackage.PackageName;

        public Resources Resources => Resources.Instance;
    }

    [Flags]
    public enum ActivityFlags { ClearTask = 0x8000, NewTask = 0x10000000 }

    public class DialogClickEventArgs : EventArgs
    {
        internal DialogClickEventArgs(int which) { Which = which; }

        public int Which { get; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        internal string action, mimeType, package;
        internal Android.Net.Uri data;
        internal ActivityFlags flags;
        internal Type component;
        internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

        public Intent() { }

        public Intent(string action) { this.action = action; }

        public Intent(string action, Android.Net.Uri uri) { this.action = action; data = uri; }

        public Intent(Context packageContext, Type type) { component = type; }

        Intent Put(string name, object value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);

        public Intent PutExtra(string name, double value) => Put(name, value);

        public Intent PutExtra(string name, bool value) => Put(name, value);

        public Intent PutExtra(string name, string[] value) => Put(name, value);

        public string GetStringExtra(string name) => Extras.GetValueOrDefault(name) as string;

        public double GetDoubleExtra(string name, double defaultValue) =>
            Extras.GetValueOrDefault(name) is double d ? d : defaultValue;

        public Intent SetData(Android.Net.Uri data) { this.data = data; return this; }

        public Intent SetFlags(ActivityFlags flags) { this.flags = flags; return this; }

        public Intent SetType(string type) { mimeType = type; return this; }

        public Intent SetPackage(string packageName) { package = packageName; return this; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags { MetaData = 128 }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// The package name and flags are ignored here, so any name gives the app's own version,
        /// where Android throws PackageManager.NameNotFoundException for a package that is not
        /// installed.
        /// </summary>
        internal static readonly PackageManager Instance = new PackageManager();

        /// <summary>The installed app's versionName, from its Properties/AndroidManifest.xml.</summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            new PackageInfo { VersionName = AppPackage.VersionName };
    }
}

namespace Android.Content.Res
{
    /// <summary>The app's Assets/ folder.</summary>
    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        /// <summary>
        /// A missing string throws a plain Java.Lang.Exception here, so a catch for the
        /// Resources.NotFoundException that Android throws does not see it.
        /// </summary>
        public string GetString(int id) =>
            AppPackage.GetString(AppPackage.Name("string", id) ?? "")
            ?? throw new Java.Lang.Exception($"Resources$NotFoundException: String resource ID #0x{id:x}");

        /// <summary>"[package:]type/name" (or name with defType): the app's Resource class, or the framework's for "android".</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            var package = defPackage;
            var colon = name.IndexOf(':');
            if (colon >= 0)
            {
                package = name.Substring(0, colon);
                name = name.Substring(colon + 1);
            }
            var slash = name.IndexOf('/');
            var type = slash >= 0 ? name.Substring(0, slash) : defType;
            name = name.Substring(slash + 1);
            if (package == "android")
                return type == "id" ? AppPackage.FrameworkId(name) : 0;
            return type == null ? 0 : AppPackage.Id(type, name);
        }
    }
}
