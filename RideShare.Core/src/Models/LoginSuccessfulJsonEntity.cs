/*
 * Login reply: a token, plus a hash the server sends under the "channel_hash" key.
 */
using Newtonsoft.Json;

namespace RideShare.Core.Models
{
    public class LoginSuccessfulJsonEntity
    {
        public LoginSuccessfulJsonEntity()
        {
        }

        [JsonProperty ("channel_hash")]
        public string Hash { get; set; }

        [JsonProperty ("token")]
        public string Token { get; set; }
    }
}
