/*
 * Carries the four become-a-driver form answers. Json.NET maps each property to the JSON key in
 * its attribute, such as car_info or howdidyouhear.
 */
using Newtonsoft.Json;

namespace RideShare.Core {
  public class BecomeADriverJsonEntity {
    public BecomeADriverJsonEntity() {}

    [JsonProperty("car_info")]
    public string CarInfo { get; set; }

    [JsonProperty("driver_info")]
    public string DriverInfo { get; set; }

    [JsonProperty("howdidyouhear")]
    public string HowDidYouHear { get; set; }

    [JsonProperty("city")]
    public string City { get; set; }
  }
}
