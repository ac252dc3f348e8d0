/*
 * Contract for recording one analytics event with a category, action, label and optional numeric
 * value.
 */
namespace RideShare.Core {
  public interface IGoogleAnalyticsInterface {
    void AddEvent(string category, string action, string label, double? value);
  }
}
