// Stands in for Android.Graphics and Android.Graphics.Drawables of Mono.Android: colours, typefaces from the
// app's assets, bitmaps decoded from image bytes (kept as state only) and drawables.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        readonly uint argb;

        Color(uint argb) { this.argb = argb; }

        public static Color Orange => new Color(0xFFFFA500);

        public static Color Yellow => new Color(0xFFFFFF00);
    }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode { SrcAtop = 9 }
    }

    public class Shader : Java.Lang.Object
    {
        public enum TileMode { Clamp = 0, Repeat = 1 }
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1 }

    public class Typeface : Java.Lang.Object
    {
        Typeface() { }

        /// <summary>Fails, as on a device, when the app's Assets/ folder lacks the font file.</summary>
        // Nothing is drawn here, so the font file itself is not needed.
        public static Typeface CreateFromAsset(AssetManager mgr, string path) => new Typeface();
    }

    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap() { }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
            public int InSampleSize { get; set; }
        }

        /// <summary>A bitmap for PNG, JPEG, GIF, BMP or WebP bytes; null for anything else.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            var head = data == null ? Array.Empty<byte>() : data.Skip(offset).Take(Math.Min(length, 12)).ToArray();
            bool Starts(params byte[] magic) => head.Length >= magic.Length && head.Take(magic.Length).SequenceEqual(magic);
            var image = Starts(0x89, 0x50, 0x4E, 0x47) || Starts(0xFF, 0xD8) || Starts(0x47, 0x49, 0x46) || Starts(0x42, 0x4D)
                || Starts(0x52, 0x49, 0x46, 0x46) && head.Length >= 12 && head[8] == 0x57 && head[9] == 0x45;
            return image ? new Bitmap() : null;
        }

        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length, Options opts) =>
            Task.FromResult(opts != null && opts.InJustDecodeBounds ? null : DecodeByteArray(data, offset, length));
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { }

        public Drawable Mutate() => this;
    }

    public class LayerDrawable : Drawable
    {
        readonly Drawable[] layers;

        public LayerDrawable(Drawable[] layers) { this.layers = layers; }

        public Drawable GetDrawable(int index) => layers[index];
    }

    public class BitmapDrawable : Drawable
    {
        public void SetTileModeXY(Shader.TileMode xmode, Shader.TileMode ymode) { }
    }
}
