using System;

namespace RideShare.Core.Models {
  /// <summary>
  /// IPCL timer.
  /// </summary>
  public interface IPCLTimer {
    /// <summary>
    /// Gets the interval.
    /// </summary>
    /// <value>The interval.</value>
    double Interval { get; set; }
    /// <summary>
    /// Gets a value indicating whether this <see cref="RideShare.Core.Models.IPCLTimer"/> is enabled.
    /// </summary>
    /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
    bool Enabled { get; set; }
    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start();
    /// <summary>
    /// Stop this instance.
    /// </summary>
    void Stop();
    /// <summary>
    /// Occurs when elapsed.
    /// </summary>
    event EventHandler<EventArgs> Elapsed;
  }
}
