using Newtonsoft.Json;

namespace RideShare.Core.Models {
  /// <summary>
  /// Geocoder config.
  /// </summary>
  public class GeoCoderConfig {
    /// <summary>
    /// Settings for the geocoding service, read from JSON. The client id and crypto key are secret
    /// values and should not be logged.
    /// </summary>
    public GeoCoderConfig() {}

    /// <summary>
    /// Geocoder service name.
    /// </summary>
    /// <value>The name.</value>
    [JsonProperty("name")]
    public string Name { get; set; }

    /// <summary>
    /// Geocoder service client id.
    /// </summary>
    [JsonProperty("client_id")]
    public string ClientId { get; set; }

    /// <summary>
    /// Geocoder service crypto key.
    /// </summary>
    [JsonProperty("crypto_key")]
    public string CryptoKey { get; set; }
  }
}
