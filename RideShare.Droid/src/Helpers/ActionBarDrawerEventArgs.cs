using System;

namespace RideShare.Droid.Helpers
{
	/// <summary>
	/// Arguments of ActionBarDrawerChangedEventHandler.
	/// </summary>
	public class ActionBarDrawerEventArgs : EventArgs
	{
	}
}
