/*
 * Request body that carries a position as a geohash string.
 */
using Newtonsoft.Json;

namespace RideShare.Core.Models
{
	public class NearestDriversJsonEntity
	{
		public NearestDriversJsonEntity()
		{
		}

		[JsonProperty ("geohash")]
		public string Position { get; set; }
	}
}
