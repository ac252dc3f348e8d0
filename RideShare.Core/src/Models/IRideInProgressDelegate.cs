namespace RideShare.Core.Models {
  /// <summary>
  /// Pubnub status.
  /// </summary>
  public struct PubnubRideStatus {
    /// <summary>
    /// Accepted status
    /// </summary>
    public const string Accepted = "accepted";
    /// <summary>
    /// Arrived status.
    /// </summary>
    public const string Arrived = "arrived";
    /// <summary>
    /// Started status.
    /// </summary>
    public const string Started = "started";
    /// <summary>
    /// Finished status.
    /// </summary>
    public const string Finished = "finished";
    /// <summary>
    /// Driver position.
    /// </summary>
    public const string DriverPosition = "driver_position";
    /// <summary>
    /// No drivers found
    /// </summary>
    public const string NoDriversFound = "no_drivers_found";
    /// <summary>
    /// The offered status.
    /// </summary>
    public const string Offered = "offered";
    /// <summary>
    /// The canceled status.
    /// </summary>
    public const string Canceled = "canceled";
  }

  /// <summary>
  /// Ride in progress delegate. It will receive the events related to the current trip.
  /// </summary>
  public interface IRideInProgressDelegate {
    /// <summary>
    /// Driver information received.
    /// </summary>
    void DriverInformationReceived(DriverInformationJsonEntity driverInformation);
    /// <summary>
    /// Driver Arrived alert.
    /// </summary>
    void DriverArrivedAlert();
    /// <summary>
    /// Ride started alert.
    /// </summary>
    void RideStartedAlert();
    /// <summary>
    /// Driver position event.
    /// </summary>
    /// <param name="driverPosition">Driver position.</param>
    void DriverPositionEvent(Location driverPosition);
    /// <summary>
    /// Donation suggestion received.
    /// </summary>
    void DonationSuggestionReceived();
    /// <summary>
    /// Ride cancelled.
    /// </summary>
    void RideCancelled();
    /// <summary>
    /// No drivers found.
    /// </summary>
    void NoDriversFound();
    /// <summary>
    /// Gets the ride status.
    /// </summary>
    /// <value>The status.</value>
    string Status { get; }
    /// <summary>
    /// Gets or sets the driver position.
    /// </summary>
    /// <value>The driver position.</value>
    Location DriverPosition { get; set; }
  }
}
