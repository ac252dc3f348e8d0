/*
 * Sign-up body sent to the server: the user's name, email, phone and preferred locale, plus the
 * Facebook id and token tied to the account.
 */
using Newtonsoft.Json;

namespace RideShare.Core.Models
{
	public class CreateUserJsonEntity
	{
		public CreateUserJsonEntity()
		{
		}

		[JsonProperty ("first_name")]
		public string FirstName { get; set; }

		[JsonProperty ("last_name")]
		public string LastName { get; set; }

		[JsonProperty ("email")]
		public string Email { get; set; }

		[JsonProperty ("phone")]
		public string Phone { get; set; }

		[JsonProperty ("facebook_id")]
		public string FacebookId { get; set; }

		[JsonProperty ("facebook_token")]
		public string FacebookToken { get; set; }

		[JsonProperty ("preferred_locale")]
		public string PreferredLocale { get; set; }
	}
}
