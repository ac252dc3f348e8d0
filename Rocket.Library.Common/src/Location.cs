namespace Rocket.Library.Common
{
	/// <summary>
	/// A point on the map; callers compare it with null, so it is a class.
	/// </summary>
	public class Location
	{
		public Location (double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; private set; }

		public double Longitude { get; private set; }
	}
}
