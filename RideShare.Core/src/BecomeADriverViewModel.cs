/*
 * Backs the become-a-driver form with four bindable text values. ApplyCommand runs Apply, which
 * requires the car and driver descriptions, copies all four values into a BecomeADriverJsonEntity
 * and sends it through API.Driver.BecomeADriver. A spinner covers the wait. Success thanks the
 * user and returns to Home, and failure shows an error alert.
 */
using System;
using Akavache;
using ReactiveUI;
using System.Reactive;

using RideShare.Core.Models;

namespace RideShare.Core {
  #pragma warning disable 1591

  public class BecomeADriverViewModel : ReactiveObject {
    private string _carInfo;
    private string _driverInfo;
    private string _howDidYouHear;
    private string _city;

    /// <summary>
    /// A fixed list of answer strings. Apply never checks HowDidYouHear against this list, so any
    /// text is sent as it is.
    /// </summary>
    public string[] Options = {
      "From the App",
      "Gumtree",
      "Uni website",
      "Facebook",
      "Website",
      "MyCareer",
      "Pedestrian.tv",
      "Twitter",
      "Seek",
      "Indeed",
      "Aquabumps Noticeboard",
      "Craigslist",
      "Referral",
      "Flyer",
      "Delivery",
      "Jobsearch",
      "UTS",
      "UWS",
      "Craiglist",
      "Airtasker",
      "StarNow",
      "Newspaper"
    };

    /// <summary>
    /// A fixed list of city strings. City is likewise sent without being matched to this list.
    /// </summary>
    public string[] Cities = {
      "Sydney",
      "Melbourne",
      "Brisbane",
      "Perth",
      "Canberra",
      "Cairns",
      "Adelaide",
      "Hobart",
      "Darwin",
      "Newcastle",
      "Gold Coast",
      "Wollongong",
      "Wagga Wagga",
      "Auckland",
      "Wellington",
      "Christchurch",
      "Queenstown",
      "Other"
    };

    public ReactiveCommand<object, Unit> ApplyCommand;

    public BecomeADriverViewModel() {
      // The command's object parameter reaches Apply but is never read there.
      ApplyCommand = ReactiveCommand.Create<object>(Apply);
    }

    public string CarInfo {
      get { return _carInfo; }
      // RaiseAndSetIfChanged stores the value and notifies bindings only when it differs from the
      // current one.
      set { this.RaiseAndSetIfChanged(ref _carInfo, value); }
    }

    public string DriverInfo {
      get { return _driverInfo; }
      set { this.RaiseAndSetIfChanged(ref _driverInfo, value); }
    }

    public string HowDidYouHear {
      get { return _howDidYouHear; }
      set { this.RaiseAndSetIfChanged(ref _howDidYouHear, value); }
    }

    public string City {
      get { return _city; }
      set { this.RaiseAndSetIfChanged(ref _city, value); }
    }

    private void Apply(object sender) {
      // The checks run in order, so an empty car description is reported first. HowDidYouHear and
      // City are not required and are sent as null if they were never set.
      if (string.IsNullOrEmpty(CarInfo)) {
        HUDControls.Instance.ShowAlertWithButton("Almost there!", "Please tell us more about your car!", "OK", null);
        return;
      }

      if (string.IsNullOrEmpty(DriverInfo)) {
        HUDControls.Instance.ShowAlertWithButton("Almost there!", "Please tell us more about you!", "OK", null);
        return;
      }

      BecomeADriverJsonEntity entity = new BecomeADriverJsonEntity {
        CarInfo = CarInfo,
        DriverInfo = DriverInfo,
        HowDidYouHear = HowDidYouHear,
        City = City
      };

      // A progress of -1 gives an indeterminate spinner with a clear mask while the request is
      // pending.
      HUDControls.Instance.Show("Please wait...", -1, HUDMaskType.Clear);

      API.Driver driverAPI = new API.Driver();
      driverAPI.BecomeADriver(entity, delegate(string s) {
        HUDControls.Instance.Dismiss();
        // Home opens only after the user taps OK on the thank-you alert.
        HUDControls.Instance.ShowAlertWithButton("Thank you", "Thank you for your interest in joining our community. Our team will contact you soon.", "OK", delegate {
          App.Instance.GoToView("Home", string.Empty);
        });
      }, delegate(RESTError e) {
        // The spinner is dismissed on failure too. The error's details are not shown, and the form
        // values stay for another try.
        HUDControls.Instance.Dismiss();

        HUDControls.Instance.ShowAlertWithButton("Oops", "There was an error trying to send your application. Please contact our support.", "OK", null);
      });
    }
  }
}
