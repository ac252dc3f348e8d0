/*
 * Shows the login pages in a ViewPager. As a FragmentActivity, it gives the adapter the support
 * FragmentManager and a reference to itself, and it records itself on RideShareApplication on
 * create and on resume.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;

namespace RideShare.Droid.Activities
{
	/// <summary>
	/// The login pager: the Facebook page first, then the how-it-works pages.
	/// </summary>
	[Activity (Label = "RideShare")]
	public class LoginActivity : FragmentActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.activity_login);
			RideShareApplication.currentActivity = this;

			var viewPager = FindViewById<ViewPager> (Resource.Id.pager);
			viewPager.Adapter = new LoginPagerAdapter (SupportFragmentManager) { LoginActivity = this };
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			RideShareApplication.currentActivity = this;
		}
	}
}
