/*
 * Maps driver JSON onto properties through Json.NET attributes; the two photo properties read the
 * *_picture_url keys, so their names differ from the JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RideShare.Core;

namespace RideShare.Core {
	public class DriverInformationJsonEntity 
	{
	public DriverInformationJsonEntity() {}

		[JsonProperty ("driver_name")]
		public string DriverName { get; set; }

		[JsonProperty ("driver_phone")]
		public string DriverPhone { get; set; }

		[JsonProperty ("driver_picture_url")]
		public string DriverPhoto { get; set; }

		[JsonProperty ("car_picture_url")]
		public string CarPhoto { get; set; }

		[JsonProperty ("driver_rating")]
		public float DriverRating { get; set; }
	}
}
