namespace RideShare.Core {
  /// <summary>
  /// Message of the Day type
  /// </summary>
  public enum MOTDType {
    /// <summary>
    /// Text type.
    /// </summary>
    Text = 1,
    /// <summary>
    /// Image type.
    /// </summary>
    Image = 2
  }
}
