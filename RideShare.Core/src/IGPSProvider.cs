using System;

namespace RideShare.Core {
  /// <summary>
  /// GPS accuracy level.
  /// </summary>
  public enum GPSAccuracyLevel {
    /// <summary>
    /// High accuracy.
    /// </summary>
    High,
    /// <summary>
    /// Medium accuracy.
    /// </summary>
    Medium,
    /// <summary>
    /// Low accuracy.
    /// </summary>
    Low,
    /// <summary>
    /// No accuracy.
    /// </summary>
    None
  }
    
  /// <summary>
  /// Core interface to communicate with Native Device's GPS Provider.
  /// </summary>
  public interface IGPSProvider {
    /// <summary>
    /// Location disabled event.
    /// </summary>
    event EventHandler<EventArgs> ELocationServicesDisabled;

    /// <summary>
    /// Event fired when location updated.
    /// </summary>
    event EventHandler<LocationUpdatedEventArgs> ELocationUpdated;

    /// <summary>
    /// Start location updates.
    /// </summary>
    void StartLocationUpdates();

    /// <summary>
    /// Stop location updates.
    /// </summary>
    void StopLocationUpdates();

    /// <summary>
    /// Sets the accuracy level for the GPS Provider.
    /// </summary>
    /// <param name="level">Accuracy Level.</param>
    void SetAccuracyLevel(GPSAccuracyLevel level);

    /// <summary>
    /// Returns if the location manager is available in the device.
    /// </summary>
    /// <returns></returns>
    bool IsLocationServicesEnabled();
  }
}
