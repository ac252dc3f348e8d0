namespace RideShare.Core.Models {
  /// <summary>
  /// Directions app.
  /// </summary>
  public enum DirectionsApps {
    /// <summary>
    /// No app.
    /// </summary>
    None,
    /// <summary>
    /// Apple Maps.
    /// </summary>
    AppleMaps,
    /// <summary>
    /// The Google Maps.
    /// </summary>
    GoogleMaps,
    /// <summary>
    /// The waze.
    /// </summary>
    Waze
  }
}
