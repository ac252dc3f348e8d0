/*
 * Body that changes the user's email and phone.
 */
using Newtonsoft.Json;

namespace RideShare.Core.Models
{
	public class UpdateUserJsonEntity
	{
		public UpdateUserJsonEntity()
		{
		}

		[JsonProperty ("email")]
		public string Email { get; set; }

		[JsonProperty ("phone")]
		public string Phone { get; set; }
	}
}
