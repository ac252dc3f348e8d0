using System.Collections.Generic;

namespace RideShare.Core {
  /// <summary>
  /// Adjust interface.
  /// </summary>
  public interface IAdjustWrapper {
    /// <summary>
    /// Create event.
    /// </summary>
    /// <param name="eventToken">Event token.</param>
    /// <param name="eventParameters">Event parameters.</param>
    void TrackEvent(string eventToken, Dictionary<string, string> eventParameters);

    /// <summary>
    /// Track revenue.
    /// </summary>
    /// <param name="eventToken">Event token.</param>
    /// <param name="revenueValue">Revenue value.</param>
    /// <param name="eventParameters">Event parameters.</param>
    void TrackRevenue(string eventToken, double revenueValue, Dictionary<string, string> eventParameters);
  }
}
