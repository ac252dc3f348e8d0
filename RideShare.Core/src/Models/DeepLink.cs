namespace RideShare.Core.Models {
  /// <summary>
  /// Static class holding deep link tags supported by the application.
  /// </summary>
  public static class DeepLink {
    /// <summary>
    /// Driver home tag.
    /// </summary>
    public const string DriverHome = "d";
    /// <summary>
    /// Passenger Home Tag.
    /// </summary>
    public const string PassengerHome = "r";
    /// <summary>
    /// Profile tag.
    /// </summary>
    public const string Profile = "p";
    /// <summary>
    /// Payment tag.
    /// </summary>
    public const string Payment = "y";
    /// <summary>
    /// Promotion tag.
    /// </summary>
    public const string Promotion = "a";
    /// <summary>
    /// Share tag.
    /// </summary>
    public const string Share = "s";
    /// <summary>
    /// Help tag.
    /// </summary>
    public const string Help = "h";
  }
}
