/*
 * Carries one GPS fix as a Location, together with the time of the fix.
 */
using System;

namespace RideShare.Core
{
	/// <summary>
	/// A position fix from the GPS provider.
	/// </summary>
	public class LocationUpdatedEventArgs : EventArgs
	{
		/// <summary>
		/// With no timestamp given, the fix is stamped with local DateTime.Now at construction.
		/// </summary>
		public LocationUpdatedEventArgs (double latitude, double longitude) : this (latitude, longitude, DateTime.Now)
		{
		}

		public LocationUpdatedEventArgs (double latitude, double longitude, DateTime timestamp)
		{
			Location = new Location (latitude, longitude);
			Timestamp = timestamp;
		}

		public Location Location { get; private set; }

		public DateTime Timestamp { get; private set; }
	}
}
