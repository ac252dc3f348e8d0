/*
 * Shows the fixed LoginDownloadApp layout as a support-library fragment page with no code behind
 * it; the view is inflated against the container without being attached, which is left to the
 * fragment manager.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using RideShare.Core;

namespace RideShare.Droid
{
	public class LoginPage03Fragment : Android.Support.V4.App.Fragment
	{
		public LoginPage03Fragment()
		{
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            return inflater.Inflate(Resource.Layout.LoginDownloadApp, container, false);
            
		}
    }
}
