/*
 * Supplies the four help pages for the How It Works pager. The pages are created fresh by
 * position, in the order LoginPage03, 00, 01, 02.
 */
using Android.Views;
using Android.Support.V4.App;
using Android.Runtime;
using Android.Widget;

namespace RideShare.Droid
{
	class HelpPagerAdapter : FragmentStatePagerAdapter
	{
		private HowItWorksActivity howActivity;

		public HelpPagerAdapter(FragmentManager fragmentManager) :
			base(fragmentManager)
		{
		}

		public HowItWorksActivity HowItWorksActivity
		{
			get
			{
				return howActivity;
			}
			set
			{
				howActivity = value;
			}
		}

		public override Fragment GetItem (int position)
		{
		    switch (position) {
			case 0:
				return new LoginPage03Fragment();
			case 1:
				return new LoginPage00Fragment();
			case 2:
				return new LoginPage01Fragment ();
			case 3:
				return new LoginPage02Fragment ();
			// Count is 4, so only positions 0–3 are requested and this fallback is not reached by
			// the pager.
			default:
				return new LoginPage00Fragment ();
			}
		}

		public override int Count
		{
			get {
				return 4;
			}		
		}
	}
}
