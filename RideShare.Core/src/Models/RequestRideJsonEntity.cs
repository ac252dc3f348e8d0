/*
 * Ride request body with an address and a position, both as strings.
 */
using Newtonsoft.Json;

namespace RideShare.Core.Models
{
	public class RequestRideJsonEntity
	{
		public RequestRideJsonEntity()
		{
		}

		[JsonProperty ("address")]
		public string Address { get; set; }

		[JsonProperty ("position")]
		public string Position { get; set; }
	}
}
