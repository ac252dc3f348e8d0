namespace RideShare.Core.Models {
  /// <summary>
  /// The Ride States
  /// </summary>
  public enum RideState {
    /// <summary>
    /// A New Request
    /// </summary>
    NewRequest = 0,
    /// <summary>
    /// Waiting for a pubnub connection
    /// </summary>
    WaitingPubnubConnection,
    /// <summary>
    /// Waiting the driver information to be received
    /// </summary>
    WaitingDriverInformation,
    /// <summary>
    /// Waiting for the driver to arrive the user's location
    /// </summary>
    WaitingDriverArrived,
    /// <summary>
    /// Giving a ride
    /// </summary>
    RideInProgress,
    /// <summary>
    /// Waiting the user to donate.
    /// </summary>
    WaitingDonation,
    /// <summary>
    /// Ride finished
    /// </summary>
    FinishedRide
  }
}
