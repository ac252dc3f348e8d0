/*
 * Declares the handler signature for drawer-toggle change events, which takes a sender and
 * ActionBarDrawerEventArgs.
 */
using Android.Support.V4.Widget;
using Android.Views;

namespace RideShare.Droid.Helpers
{
	public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
