/*
 * Pairs a ride hash with a string-to-string track map. The constructor creates an empty map, so
 * Track starts non-null.
 */
using System.Collections.Generic;

namespace RideShare.Core {
  public class TrackingRideJsonEntity {
    public TrackingRideJsonEntity() {
      Track = new Dictionary<string, string>();
    }

    public string RideHash { get; set; }
    public Dictionary<string, string> Track { get; set; }
  }
}
