using Newtonsoft.Json;

namespace RideShare.Core.Models
{
	/// <summary>
	/// Body of POST driver/rate/{rideHash}: 0 to 10, twice the stars given.
	/// </summary>
	public class RatePassengerJsonEntity
	{
		[JsonProperty ("rating")]
		public int Rating { get; set; }
	}
}
