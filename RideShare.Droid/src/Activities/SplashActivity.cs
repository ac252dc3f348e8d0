using Android.App;
using Android.OS;
using RideShare.Core;

namespace RideShare.Droid.Activities
{
	/// <summary>
	/// The launcher: a signed-in user goes to the main screen (and the wake-up call runs),
	/// anyone else to the login pager.
	/// </summary>
	[Activity (Label = "RideShare", MainLauncher = true)]
	public class SplashActivity : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			RideShareApplication.currentActivity = this;
			if (AppState.Instance.IsLogged) {
				StartActivity (typeof (DrawerActivity));
				App.Instance.WakeUpCall ();
			} else {
				StartActivity (typeof (LoginActivity));
			}
			Finish ();
		}
	}
}
