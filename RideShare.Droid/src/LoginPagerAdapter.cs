/*
 * Supplies the pages of the login pager. The pager asks for fragments by position up to Count, and
 * a FragmentStatePagerAdapter creates each fragment on demand through GetItem. The Facebook page
 * appears at both the first and last of the six positions.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using RideShare.Droid.Activities;

namespace RideShare.Droid
{
	internal class LoginPagerAdapter : FragmentStatePagerAdapter
    {
        /// <summary>
        /// Held only through the LoginActivity property below; GetItem does not read it.
        /// </summary>
        private LoginActivity loginActivity;

		public LoginPagerAdapter(Android.Support.V4.App.FragmentManager fragmentManager) : base(fragmentManager) { }

        public LoginActivity LoginActivity {
            get {
                return loginActivity;
            }

            set {
                loginActivity = value;
            }
        }

        /// <summary>
        /// Each call returns a new fragment, so the page order is Facebook, 03, 00, 01, 02, then
        /// Facebook again.
        /// </summary>
        public override Android.Support.V4.App.Fragment GetItem(int position) {
            switch(position) {
            case 0:
                return new LoginPageFacebookFragment();
            case 1:
                return new LoginPage03Fragment();
            case 2:
                return new LoginPage00Fragment(); 
            case 3:
                return new LoginPage01Fragment(); 
            case 4:
                return new LoginPage02Fragment(); 

            // HACKHACK - Duplicate 
            case 5:
                return new LoginPageFacebookFragment();

            // Positions outside 0 to 5 fall back to the 00 page.
            default:
                return new LoginPage00Fragment();
            }
        }

        public override int Count
        {
            // This must equal the number of cases in GetItem; a larger value would reach the
            // default page.
            get { return 6; }
        }
	}
}
