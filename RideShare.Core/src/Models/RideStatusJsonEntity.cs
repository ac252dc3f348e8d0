/*
 * Mirrors a ride status payload: the ride hash and status, the request position and address, then
 * the driver and car details and the passenger details. Json.NET binds each property to the
 * snake_case key in its attribute. Every field is a string, so ratings and the position arrive as
 * text and must be parsed before any numeric use.
 */
using Newtonsoft.Json;

#pragma warning disable 1591

namespace RideShare.Core.Models {
  public class RideStatusJsonEntity {
    public RideStatusJsonEntity() {}

    [JsonProperty("hash")]
    public string RideHash { get; set; }

    [JsonProperty("status")]
    public string Status { get; set; }

    /// <summary>
    /// The position is kept as raw text, and nothing here enforces a format.
    /// </summary>
    [JsonProperty("request_position")]
    public string RequestPosition { get; set; }

    [JsonProperty("request_address")]
    public string RequestAddress { get; set; }

    //Driver
    [JsonProperty("driver_name")]
    public string DriverName { get; set; }

    [JsonProperty("driver_phone")]
    public string DriverPhone { get; set; }

    [JsonProperty("driver_picture_url")]
    public string DriverPictureUrl { get; set; }

    /// <summary>
    /// The rating is kept as text here, while PendingDonationJsonEntity reads driver_rating as a
    /// float.
    /// </summary>
    [JsonProperty("driver_rating")]
    public string DriverRating { get; set; }

    [JsonProperty("car_picture_url")]
    public string CarPictureUrl { get; set; }

    [JsonProperty("car_make")]
    public string CarMake { get; set; }

    [JsonProperty("car_model")]
    public string CarModel { get; set; }

    [JsonProperty("car_color")]
    public string CarColor { get; set; }

    //Passenger
    [JsonProperty("passenger_name")]
    public string PassengerName { get; set; }

    [JsonProperty("passenger_phone")]
    public string PassengerPhone { get; set; }

    [JsonProperty("passenger_picture_url")]
    public string PassengerPictureUrl { get; set; }

    [JsonProperty("passenger_rating")]
    public string PassengerRating { get; set; }
  }
}

#pragma warning restore 1591
