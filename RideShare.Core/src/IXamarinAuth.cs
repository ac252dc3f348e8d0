namespace RideShare.Core {
  /// <summary>
  /// Xamarin authentication interface.
  /// </summary>
  public interface IXamarinAuth {
    /// <summary>
    /// Presents the authentication view controller.
    /// </summary>
    void PresentAuthViewController();
  }
}
