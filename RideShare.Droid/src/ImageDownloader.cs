using System;
using System.Net;
using System.Threading.Tasks;

using Android.Graphics;

namespace RideShare.Droid
{
    static class ImageDownloader
    {
        /// <summary>
        /// Returns the raw response body, and network errors propagate to the caller.
        /// </summary>
        public static async Task<byte[]> BitsFromWebDownloadAsync(string url)
        {
            using var wc = new WebClient();
            return await wc.DownloadDataTaskAsync(url);
        }

        public static async Task<Bitmap> BitmapFromWebDownloadAsync(string url, int width, int height)
        {
            Bitmap bitmap = null;

            try
            {
                // Download the image data
                byte[] bits = await BitsFromWebDownloadAsync(url);

                // An empty or missing payload skips decoding and leaves the result null.
                if (bits != null && bits.Length > 0)
                {
                    // Decode as a Bitmap.
                    var options = new BitmapFactory.Options
                    {
                        InJustDecodeBounds = true
                    };
                    // The first decode reads only the size; the second decodes at the largest
                    // reduction that still covers width x height.
                    await BitmapFactory.DecodeByteArrayAsync(bits, 0, bits.Length, options);
                    options.InSampleSize = Math.Max(1, Math.Min(options.OutWidth / width, options.OutHeight / height));
                    options.InJustDecodeBounds = false;
                    bitmap = await BitmapFactory.DecodeByteArrayAsync(bits, 0, bits.Length, options);
                }
            }
            catch { }

            // Null comes back whenever the download throws, the payload is empty, or decoding
            // fails, so callers must check for null.
            return bitmap;
        }
    }
}
