/*
 * Drives the screen where a driver rates the passenger of App.Instance.DriverMode.CurrentOffer.
 * The constructor seeds the name, picture and a 5.0 rating from that offer. SendRatingCommand
 * posts the doubled rating through API.Driver.RatePassenger. Success, a cancelled retry prompt and
 * any exception from the command all end by raising RateSuccess.
 */
using Akavache;
using ReactiveUI;
using System.Reactive;
using System;
using System.Globalization;
using System.Reactive.Linq;
using LanreLix.Core;

using RideShare.Core.API;
using RideShare.Core.Models;

namespace RideShare.Core {
  public class RatePassengerViewModel : ReactiveObject {
    private string _passengerName;
    private float _rating;
    public string PassengerPicture { get; set; }
    public ReactiveCommand<object, Unit> SendRatingCommand;

    // Events
    public event EventHandler<EventArgs> RateSuccess;

    public RatePassengerViewModel() {
      Rating = 5.0f;
      // CurrentOffer must be set when this view model is built, or this line throws.
      PassengerName = App.Instance.DriverMode.CurrentOffer.PassengerName;
      PassengerPicture = App.Instance.DriverMode.CurrentOffer.PassengerPicture;

      SendRatingCommand = ReactiveCommand.Create<object>(SendRating);
      // An exception from SendRating is logged, and RateSuccess is still raised. The current offer
      // is left in place on this path.
      SendRatingCommand.ThrownExceptions.Subscribe((Exception ex) => {
        LanreLixSDK.Logger.Error("ReactiveUI Error on SendRatingCommand: {0}", ex, ex.Message);

        // RateSuccess events
        if (RateSuccess != null) {
          RateSuccess(this, null);
        }
      });
    }
    public string PassengerName {
      get { return _passengerName; }
      set { this.RaiseAndSetIfChanged(ref _passengerName, value); }
    }

    public float Rating {
      get { return _rating; }
      set { this.RaiseAndSetIfChanged(ref _rating, value); }
    }

    public void SendRating(object sender) {
      HUDControls.Instance.Show("Please wait...", -1, HUDMaskType.Clear);

      Driver driverAPI = new Driver();
      // The rating is doubled and converted to a whole number, so 4.5 stars is sent as 9 and 5.0
      // as 10. The offer is read again here, so it must still be set.
      driverAPI.RatePassenger(App.Instance.DriverMode.CurrentOffer.RideHash,
        Convert.ToInt16((Rating * 2.0f), CultureInfo.InvariantCulture), RatingSuccess, RatingError);
    }
    /// <summary>
    /// The offer is cleared before RateSuccess is raised, so handlers already see no current offer.
    /// </summary>
    private void RatingSuccess(string s) {
      HUDControls.Instance.Dismiss();

      // Clear the current offer.
      App.Instance.DriverMode.CurrentOffer = null;

      // RateSuccess events
      if (RateSuccess != null) {
        RateSuccess(this, null);
      }
    }
    private void RatingError(RESTError e) {
      HUDControls.Instance.Dismiss();

      // Cancel ends the flow the same way as success. Try again re-runs the command, and the
      // Subscribe call is needed because the observable from Execute does not run until it is
      // subscribed.
      HUDControls.Instance.ShowConfirm("Sorry!",
        "There was an error trying to rate the passenger",
        "Cancel", "Try again", delegate {
          // Canceled
          // Clear the current offer.
          App.Instance.DriverMode.CurrentOffer = null;

          // RateSuccess events
          if (RateSuccess != null) {
            RateSuccess(this, null);
          }
        }, delegate {
          // Try again
          SendRatingCommand.Execute(null).Subscribe();
        });
    }
  }
}
