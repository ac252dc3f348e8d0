// Stands in for the smaller Android namespaces of Mono.Android the app calls: Android.Locations (Location,
// LocationManager), Android.Provider.Settings, Android.Net.Uri, Android.Media.MediaPlayer, Android.Webkit.WebView.
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Runtime;

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        /// <summary>
        /// The provider name is dropped; a real Location keeps it.
        /// </summary>
        public Location(string provider) { }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        internal static readonly LocationManager Instance = new LocationManager();

        /// <summary>The device's location setting (`location on|off`).</summary>
        internal static volatile bool Enabled = true;

        /// <summary>
        /// Every provider name gets the same single setting.
        /// </summary>
        public bool IsProviderEnabled(string provider) => Enabled;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text) { this.text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        /// <summary>Percent-encodes UTF-8 bytes of all but letters, digits and _-!.~'()*.</summary>
        public static string Encode(string s)
        {
            if (s == null)
                return null;
            var sb = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(s))
                sb.Append(b < 128 && (char.IsLetterOrDigit((char)b) || "_-!.~'()*".IndexOf((char)b) >= 0) ? ((char)b).ToString() : $"%{b:X2}");
            return sb.ToString();
        }

        public override string ToString() => text;
    }
}

namespace Android.Media
{
    /// <summary>Plays nothing: the device shows which raw sound is playing.</summary>
    public class MediaPlayer : Java.Lang.Object
    {
        internal static readonly List<MediaPlayer> Playing = new List<MediaPlayer>();
        internal readonly string Sound;

        MediaPlayer(string sound) { Sound = sound; }

        public static MediaPlayer Create(Context context, int resid) => new MediaPlayer(AppPackage.Name("raw", resid) ?? resid.ToString());

        public void Start() { lock (Playing) if (!Playing.Contains(this)) Playing.Add(this); }

        public void Stop() { lock (Playing) Playing.Remove(this); }

        public void Release() => Stop();
    }
}

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        internal string Url;

        public WebView(Context context) : base(context) { }

        /// <summary>
        /// Only records the address; nothing is fetched or shown.
        /// </summary>
        public void LoadUrl(string url) { Url = url; }
    }
}
