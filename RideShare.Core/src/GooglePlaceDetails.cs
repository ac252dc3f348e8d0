/*
 * Builds a place record from one Google Places JSON result object. It copies each known string
 * field when its key is present and reads the coordinates from the nested geometry.location pair.
 */
using System;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace RideShare.Core {
  public class GooglePlaceDetails {
    public GooglePlaceDetails() {}

    public string Id { get; set; }
    public string Name { get; set; }
    public string FullAddress { get; set; }
    public string Phone { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
    public string Icon { get; set; }
    public string Vicinity { get; set; }
    public string Website { get; set; }

    public static GooglePlaceDetails ParseFromJson(JObject json) {
      GooglePlaceDetails place = new GooglePlaceDetails();

      // Each optional key is copied only when it is present, so an absent key leaves its property
      // null.
      if (json["id"] != null) {
        place.Id = json["id"].ToString();
      }

      if (json["name"] != null) {
        place.Name = json["name"].ToString();
      }

      if (json["formatted_address"] != null) {
        place.FullAddress = json["formatted_address"].ToString();
      }

      if (json["formatted_phone_number"] != null) {
        place.Phone = json["formatted_phone_number"].ToString();
      }

      // The nested lookup throws if geometry, location or a coordinate is missing or is not a
      // number. The empty catch then leaves 0 in whichever coordinate was not set. The invariant
      // culture reads "-33.8" with a dot on any device locale.
      try {
        place.Latitude = Convert.ToDouble(json["geometry"]["location"]["lat"].ToString(), CultureInfo.InvariantCulture);
        place.Longitude = Convert.ToDouble(json["geometry"]["location"]["lng"].ToString(), CultureInfo.InvariantCulture);
      } catch {
      }

      if (json["icon"] != null) {
        place.Icon = json["icon"].ToString();
      }

      if (json["vicinity"] != null) {
        place.Vicinity = json["vicinity"].ToString();
      }

      if (json["website"] != null) {
        place.Website = json["website"].ToString();
      }

      return place;
    }
  }
}
