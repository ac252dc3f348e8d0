/*
 * Hosts the main screen. OnCreate wires the drawer rows to ShowSection and fills the content frame
 * with the passenger map; each row click then empties the back stack and swaps that frame for
 * another screen. The activity and its drawer are stored on RideShareApplication, in OnCreate and
 * again in OnResume, so other code reaches the activity in front.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Widget;
using RideShare.Droid.Fragments;

namespace RideShare.Droid.Activities
{
	/// <summary>
	/// Main screen: the drawer with its menu rows and the content frame, which starts on the
	/// passenger map.
	/// </summary>
	[Activity (Label = "RideShare")]
	public class DrawerActivity : Activity
	{
		DrawerLayout drawerLayout;
		ListView drawerList;
		DrawerMenuAdapter drawerMenuAdapter;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.activity_drawer);
			RideShareApplication.currentActivity = this;

			drawerLayout = FindViewById<DrawerLayout> (Resource.Id.drawer_layout);
			RideShareApplication.drawerRef = drawerLayout;
			drawerList = FindViewById<ListView> (Resource.Id.left_drawer);
			drawerMenuAdapter = new DrawerMenuAdapter (this);
			drawerList.Adapter = drawerMenuAdapter;
			drawerList.ItemClick += (sender, e) => ShowSection (e.Position);

			FragmentManager.BeginTransaction ().Replace (Resource.Id.content_frame, new PassengerMapFragment ()).Commit ();
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			RideShareApplication.currentActivity = this;
		}

		/// <summary>
		/// Opens the screen of a drawer row; the DRIVER MODE row acts through its switch.
		/// </summary>
		void ShowSection (int position)
		{
			Fragment fragment;
			// Rows are matched by their label text, so renaming a row in DrawerMenuAdapter needs
			// the same change here. An unmatched label returns at once and leaves the drawer open
			// and the frame unchanged.
			switch (drawerMenuAdapter.GetItemAtPosition (position).Name) {
			case "HOME":
				// IsDriver is read on each click, so HOME shows the driver map once driver mode is
				// on.
				fragment = RideShareApplication.IsDriver ? (Fragment)new DriverMapFragment () : new PassengerMapFragment ();
				break;
			case "PROFILE":
				fragment = new ProfileFragment ();
				break;
			case "PAYMENT":
				fragment = new ListCardsFragment ();
				break;
			case "PROMOTIONS":
				fragment = new PromotionsFragment ();
				break;
			case "REFER FRIENDS":
				fragment = new ShareFragment ();
				break;
			case "HELP":
				fragment = new HelpFragment ();
				break;
			default:
				return;
			}
			drawerLayout.CloseDrawers ();
			// Emptying the stack first makes Back leave the new section instead of returning to
			// screens pushed under the old one; PopBackStackImmediate returns false once the stack
			// is empty.
			ClearBackStack ();
			FragmentManager.BeginTransaction ().Replace (Resource.Id.content_frame, fragment).Commit ();
		}

		public void SetDrawerEnabled (bool enabled)
		{
			drawerList.Enabled = enabled;
			ActionBar.SetHomeButtonEnabled (enabled);
		}

		public void TurnOnDriverMode ()
		{
			drawerMenuAdapter.TurnOnDriverMode ();
		}

		public void ClearBackStack ()
		{
			while (FragmentManager.PopBackStackImmediate ()) {
			}
		}
	}
}
