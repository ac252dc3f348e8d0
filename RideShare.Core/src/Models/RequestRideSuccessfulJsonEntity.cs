/*
 * Reply to a ride request: the new ride's hash, and its area code sent under "area".
 */
using Newtonsoft.Json;

namespace RideShare.Core.Models
{
	public class RequestRideSuccessfulJsonEntity
	{
		public RequestRideSuccessfulJsonEntity()
		{
		}

		[JsonProperty ("hash")]
		public string Hash { get; set; }

		[JsonProperty ("area")]
		public string AreaCode { get; set; }
	}
}
