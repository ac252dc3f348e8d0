/*
 * Receives the hash and token keys of a user-created JSON response through Json.NET attribute
 * mapping.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RideShare.Core;

namespace RideShare.Core.Models {
	public class UserCreatedSuccessfulJsonEntity 
	{
	public UserCreatedSuccessfulJsonEntity() {}

		[JsonProperty ("hash")]
		public string Hash { get; set; }

		[JsonProperty ("token")]
		public string Token { get; set; }
	}
}
