/*
 * Fetches images from URLs and draws them into ImageViews, either as plain bitmaps through
 * WebClient or as circles through ImageDownloader and CircleDrawable. Downloads run
 * asynchronously, and each decoded bitmap is set on the UI thread through
 * RideShareApplication.currentActivity, so an activity must be set before a download completes.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using System.Net;
using System.Threading.Tasks;

namespace RideShare.Droid
{
    /// <summary>
    /// Downloads images into an ImageView. The field im holds the most recently given view; each
    /// completion draws into the view given with its own call.
    /// </summary>
    class DroidImageLoader
    {
        private byte[] bytes;
        public ImageView im;
        private WebClient webClient;

        public DroidImageLoader()
        {

        }

        public void GetImageBitmapFromUrl(string url, ImageView iv)
        {
            using (var webClient = new WebClient())
            {
                webClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(web_DownloadDataCompleted);
                // The target view travels as the request's user state, so each completion knows
                // which view to fill even when several downloads overlap.
                webClient.DownloadDataAsync(new Uri(url), iv);
            }
            im = iv;
        }

        void web_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // A failed or empty download, or bytes that BitmapFactory cannot decode, leaves the
            // view unchanged.
            if (e.Error != null || e.Result == null) return;
            var bm = BitmapFactory.DecodeByteArray(e.Result, 0, e.Result.Length);
            if (bm == null) return;

            RideShareApplication.currentActivity.RunOnUiThread(()=>
                {
                    ((ImageView)e.UserState).SetImageBitmap(bm);
                });
        }


        public async Task GetImageBitmapCircleFromUrl(string profile, ImageView iv)
        {
           
                try
                {
                    Bitmap bitmap = await ImageDownloader.BitmapFromWebDownloadAsync(profile, 50, 50);
                    // A null bitmap returns before im is updated, so both the view and im keep
                    // their previous values.
                    if (bitmap == null) return;
                    im = iv;
                    RideShareApplication.currentActivity.RunOnUiThread(() =>
                    {
                        iv.SetImageDrawable(new CircleDrawable(bitmap));
                    });
                }
                catch (System.Threading.Tasks.TaskCanceledException e)
                {
                    Console.WriteLine("Profile Image Canceled!");
                }
                catch (Exception)
                {
                    Console.WriteLine("Profile Image Canceled!");
                }
           
           
        }


        /// <summary>
        /// Same as GetImageBitmapCircleFromUrl, except that only TaskCanceledException is caught,
        /// so any other failure faults the returned task.
        /// </summary>
        public async Task GetImageBitmapCircleFromUrlDriver(string profile, ImageView iv)
        {

            try
            {
                Bitmap bitmap = await ImageDownloader.BitmapFromWebDownloadAsync(profile,50,50);
                if (bitmap == null) return;
                im = iv;
                RideShareApplication.currentActivity.RunOnUiThread(() =>
                {
                    iv.SetImageDrawable(new CircleDrawable(bitmap));
                });
            }
            catch (System.Threading.Tasks.TaskCanceledException e)
            {
                Console.WriteLine("Profile Image Canceled!");
            }


        }


        private async void web_DownloadDataCompletedCircle(object sender, DownloadDataCompletedEventArgs e)
        {
            if (e.Error != null || e.Result == null) return;
            // The first decode, with InJustDecodeBounds set, only reads the image size into
            // options; the second decode, after the flag is cleared, decodes the pixels.
            var options = new BitmapFactory.Options
            {
                InJustDecodeBounds = true
            };
            var bm = await BitmapFactory.DecodeByteArrayAsync(e.Result, 0, e.Result.Length,options);
            options.InJustDecodeBounds = false;
            bm = await BitmapFactory.DecodeByteArrayAsync(e.Result, 0, e.Result.Length, options);
            if (bm == null) return;

            RideShareApplication.currentActivity.RunOnUiThread(() =>
            {
                im.SetImageDrawable(new CircleDrawable(bm));
            });
        }
    }
}
