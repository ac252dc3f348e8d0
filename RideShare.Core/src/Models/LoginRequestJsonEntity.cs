/*
 * Login body that identifies the user only by Facebook id and token.
 */
using Newtonsoft.Json;

namespace RideShare.Core.Models
{
	public class LoginRequestJsonEntity
	{
		public LoginRequestJsonEntity()
		{
		}

		[JsonProperty ("facebook_id")]
		public string FacebookId { get; set; }

		[JsonProperty ("facebook_token")]
		public string FacebookToken { get; set; }
	}
}
