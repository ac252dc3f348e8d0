/*
 * Holds one share message for each of Facebook, email, SMS and Twitter, bound by Json.NET to the
 * lowercase keys in its attributes.
 */
using Newtonsoft.Json;

namespace RideShare.Core {
  public class ShareMessagesJsonEntity {
    public ShareMessagesJsonEntity() {}

    [JsonProperty("facebook")]
    public string Facebook { get; set; }

    [JsonProperty("email")]
    public string Email { get; set; }

    [JsonProperty("sms")]
    public string SMS { get; set; }

    [JsonProperty("twitter")]
    public string Twitter { get; set; }
  }
}
