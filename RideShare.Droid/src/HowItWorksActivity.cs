/*
 * Shows the help pages in a ViewPager with no title bar, and registers itself as the application's
 * current activity.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
namespace RideShare.Droid
{
	[Activity(Label = "HowItWorksActivity")]
	public class HowItWorksActivity : FragmentActivity
	{
		private ViewPager viewPager;

		public HowItWorksActivity() { }

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			RideShareApplication.currentActivity = this;
			// The window feature has to be requested before SetContentView, or Android throws.
			RequestWindowFeature(WindowFeatures.NoTitle);
			SetContentView(Resource.Layout.HelpCenterLayout);
			this.viewPager = FindViewById<ViewPager>(Resource.Id.loginPages);
			this.viewPager.Adapter = new HelpPagerAdapter(this.SupportFragmentManager);
		}
	}
}
