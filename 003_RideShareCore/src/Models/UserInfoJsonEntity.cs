using Newtonsoft.Json;

namespace RideShare.Core.Models
{
	/// <summary>
	/// Reply of GET user: the profile shown on the profile screen.
	/// </summary>
	public class UserInfoJsonEntity
	{
		[JsonProperty ("first_name")]
		public string FirstName { get; set; }

		[JsonProperty ("last_name")]
		public string LastName { get; set; }

		[JsonProperty ("email")]
		public string Email { get; set; }

		[JsonProperty ("phone")]
		public string Phone { get; set; }
	}

	/// <summary>
	/// Body of POST driver/rate/{rideHash}: 0 to 10, twice the stars given.
	/// </summary>
	public class RatePassengerJsonEntity
	{
		[JsonProperty ("rating")]
		public int Rating { get; set; }
	}
}
