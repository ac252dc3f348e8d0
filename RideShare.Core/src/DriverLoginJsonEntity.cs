/*
 * Holds two hash strings, which Json.NET maps to the udp_hash and driver_channel_hash keys.
 */
using Newtonsoft.Json;

namespace RideShare.Core {
  public class DriverLoginJsonEntity {
    public DriverLoginJsonEntity() {}

    [JsonProperty("udp_hash")]
    public string UdpHash { get; set; }

    [JsonProperty("driver_channel_hash")]
    public string DriverChannelHash { get; set; }
  }
}
