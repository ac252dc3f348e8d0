/*
 * Describes a ride awaiting a donation: the ride hash, the driver's name, picture and rating, and
 * a suggested amount, all bound to snake_case JSON keys.
 */
using Newtonsoft.Json;

#pragma warning disable 1591

namespace RideShare.Core {
  public class PendingDonationJsonEntity {
    public PendingDonationJsonEntity() {}

    [JsonProperty("ride_hash")]
    public string RideHash { get; set; }

    [JsonProperty("driver_name")]
    public string DriverName { get; set; }

    [JsonProperty("driver_picture_url")]
    public string DriverPicture { get; set; }

    [JsonProperty("driver_rating")]
    public float DriverRating { get; set; }

    /// <summary>
    /// If the key is absent from the JSON, the suggestion stays 0.0.
    /// </summary>
    [JsonProperty("suggested_donation")]
    public double SuggestedDonation { get; set; }
  }
}

#pragma warning restore 1591
