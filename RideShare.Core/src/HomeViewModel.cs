/*
 * Holds the state of a ride-hailing home screen and exposes it to views through ReactiveUI
 * properties, commands and events. From the device position in CurrentLocation, it
 * reverse-geocodes an address, asks a driver service for nearby drivers by geohash and estimates
 * how far the first one is; these steps set the flags that gate a ride request. A successful
 * request starts the ride through App.Instance and turns on a timer that polls the ride status and
 * forces the accepted state when the server reports it before the delegate does. Cancelling a
 * pending request or an accepted ride goes through a confirmation, a server call and shared
 * cleanup of the timer, RequestHash and DriverPosition.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ReactiveUI;
using Splat;
using System.Reactive;
using System.Runtime.Serialization;
using RideShare.Core.API;
using Newtonsoft.Json;
using RideShare.Core.Geocoding;
using RideShare.Core.Models;
using System.Threading.Tasks;
using Rocket.Library.Common;
using System.Threading;

namespace RideShare.Core
{
  [DataContract]
  public class HomeViewModel : ReactiveObject
  {
    private string _addressLabel;
    private string _statusLabel;
    /// <summary>
    /// Starts as "calculating..." and SetAddressLabel puts that text back; only the driver-arrival
    /// calculation replaces it with a minutes string.
    /// </summary>
    private string _ETA;
    private string _driverName;

    public Address GeocodedAddress;
    /// <summary>
    /// Read as index 0 and index 1 for Location, geohash encoding and logging. The nearest-driver
    /// commands return early while it is null, but geocoding and ride requests index it directly.
    /// </summary>
    public double[] CurrentLocation;

    /// <summary>
    /// Replaced wholesale by each nearest-driver response before NearestDriversEvent fires, so
    /// handlers read the new list from here. CalculateNearestArrivalTime treats its first entry as
    /// the nearest driver.
    /// </summary>
    public List<NearestDriversJsonEntity> NearestDrivers;

    /// <summary>
    /// Input to the driver ETA calculation, which does nothing while this is null. It is cleared
    /// after either kind of cancellation.
    /// </summary>
    public Location DriverPosition;

    public ReactiveCommand<object, Unit> GeocodeLocationCommand;
    public ReactiveCommand<object, Unit> FindNearestDriversCommand;
    public ReactiveCommand<object, Unit> RefreshNearestDriversCommand;
    public ReactiveCommand<object, Unit> RequestRideCommand;

    public ReactiveCommand<object, Unit> CancelRideCommand;
    public ReactiveCommand<object, Unit> CancelRideRequestCommand;

    public ReactiveCommand<object, Unit> CalculateDriverArrivalCommand;

    /// <summary>
    /// Raised with a null sender and null args after NearestDrivers is replaced, so subscribers
    /// must read the data from the field rather than the event.
    /// </summary>
    public event EventHandler<EventArgs> NearestDriversEvent;
    /// <summary>
    /// Called with true when a confirmed request is being sent, and with false whenever a request
    /// is refused, fails or is cancelled.
    /// </summary>
    public event Action<bool> ShowRequestStatus;
    public event Action OpenFacebook;

    /// <summary>
    /// Polls the ride status through SyncRequestStatus at interval 5000. It is enabled only by
    /// RequestSuccess and disabled once a status is known, when an acceptance is forced, or when
    /// the request is cancelled.
    /// </summary>
    private IPCLTimer BackupTimer;
    public IRideInProgressDelegate RideInProgressDelegate;

    /// <summary>
    /// Each source belongs to one kind of calculation. A new call cancels the previous source
    /// before replacing it, so only the latest call holds a live token.
    /// </summary>
    private CancellationTokenSource CalculateNearestArrivalTimeCancellation;
    private CancellationTokenSource CalculateDriverArrivalTimeCancellation;

    /// <summary>
    /// Both flags start false and gate RequestRide. They are set only by the nearest-driver
    /// callbacks and the nearest-ETA calculation, so a request made before any successful lookup is
    /// refused as not available.
    /// </summary>
    private bool AvailableOnTheArea;
    private bool DriversAvailable;

    /// <summary>
    /// Text of the first reverse-geocoded address, or empty when none was found; it is sent as the
    /// pickup address in a ride request.
    /// </summary>
    private string CurrentAddress;
    /// <summary>
    /// Hash of the outstanding ride request. Empty means there is none, which makes
    /// CancelRideRequest return at once. It is set on request success and cleared when a request
    /// cancel succeeds.
    /// </summary>
    public string RequestHash;

    private IObservable<bool> FormIsValid;

    public HomeViewModel (IRideInProgressDelegate rideDelegate)
    {
      _addressLabel = string.Empty;
      _statusLabel = string.Empty;
      _ETA = "calculating...";

      GeocodeLocationCommand = ReactiveCommand.Create<object>(GeocodeLocation);
      FindNearestDriversCommand = ReactiveCommand.Create<object>(FindNearestDrivers);
      RefreshNearestDriversCommand = ReactiveCommand.Create<object>(RefreshNearestDrivers);
      RequestRideCommand = ReactiveCommand.Create<object>(RequestRide);
      CancelRideCommand = ReactiveCommand.Create<object>(CancelRide);
      CancelRideRequestCommand = ReactiveCommand.Create<object>(CancelRideRequest);
      CalculateDriverArrivalCommand = ReactiveCommand.Create<object>(CalculateDriverArrival);

      // Splat's locator returns null for an unregistered service, and the lines below use the
      // timer without a check, so an IPCLTimer must be registered before construction.
      BackupTimer = Locator.Current.GetService<IPCLTimer>();

      CurrentAddress = string.Empty;
      RequestHash = string.Empty;

      RideInProgressDelegate = rideDelegate;

      BackupTimer.Elapsed += SyncRequestStatus;
      BackupTimer.Interval = 5000;
      BackupTimer.Enabled = false;

      FormIsValid = this.WhenAny(x => x.AddressLabel, address => !String.IsNullOrEmpty(address.Value));
      // This replaces the command built above, so the button can only fire while AddressLabel is
      // non-empty; the earlier instance is discarded.
      RequestRideCommand = ReactiveCommand.Create<object>(RequestRide, FormIsValid);

      // Exceptions from these three commands are logged instead of going to ReactiveUI's default
      // handler; the other commands' ThrownExceptions are not observed here.
      FindNearestDriversCommand.ThrownExceptions.Subscribe (ex => {
        LanreLix.Core.LanreLixSDK.Logger.Error("ReactiveUI Error on FindNearestDrivers: {0}", ex, ex.Message);
      });

      RefreshNearestDriversCommand.ThrownExceptions.Subscribe (ex => {
        LanreLix.Core.LanreLixSDK.Logger.Error("ReactiveUI Error on RefreshNearestDrivers: {0}", ex, ex.Message);
      });

      CalculateDriverArrivalCommand.ThrownExceptions.Subscribe (ex => {
        LanreLix.Core.LanreLixSDK.Logger.Error ("ReactiveUI Error on CalculateDriverArrival: {0}", ex, ex.Message);
      });
     } 

    public string AddressLabel
    {
      get
      {
        return _addressLabel;
      }
      set
      {
        this.RaiseAndSetIfChanged(ref _addressLabel, value);
      }
    }

    public string StatusLabel
    {
      get
      {
        return _statusLabel;
      }
      set
      {
        this.RaiseAndSetIfChanged(ref _statusLabel, value);
      }
    }

    public string ETA
    {
      get
      {
        return _ETA;
      }
      set
      {
        this.RaiseAndSetIfChanged(ref _ETA, value);
      }
    }

    public string DriverName
    {
      get
      {
        return _driverName;
      }
      set
      {
        this.RaiseAndSetIfChanged(ref _driverName, value);
      }
    }
    
    public string DriverPhone { get; set; }

    /// <summary>
    /// Sets an address chosen elsewhere and puts ETA back to its initial placeholder text.
    /// </summary>
    public void SetAddressLabel(string label)
    {
      AddressLabel = label;
      ETA = "calculating...";
    }

    /// <summary>
    /// Syncs the request status in case PubNub fails for some odd reason.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event args.</param>
    private void SyncRequestStatus(object sender, EventArgs e)
    {
      // A non-empty delegate status means the normal status flow has already reported something,
      // so polling is switched off; the fetch below still runs on this tick.
      if (RideInProgressDelegate.Status != string.Empty) {
        
        LanreLix.Core.LanreLixSDK.Logger.Info("Normal flow took care of the request, disabling timer.");
        BackupTimer.Enabled = false;

      }

      new Ride ().FetchRideStatus (s => {
        
        // Only an "accepted" server status that the delegate has not yet reported triggers a
        // correction; this poll ignores every other status.
        if (s.Status == "accepted" && RideInProgressDelegate.Status != "accepted") {

          LanreLix.Core.LanreLixSDK.Logger.Info ("Ride has been accepted and Pubnub failed, forcing new status.");

          if (App.Instance.CurrentRide == null) {

            LanreLix.Core.LanreLixSDK.Logger.Error("CurrentRide is null! Cannot force new status.");
            return;

          }

          // The timer is turned off before forcing, so further polling does not repeat the forced
          // acceptance.
          BackupTimer.Enabled = false;

          App.Instance.CurrentRide.ForceAcceptedRide(s.RideHash, new DriverInformationJsonEntity{CarPhoto = s.CarPictureUrl, DriverName = s.DriverName, DriverPhone = s.DriverPhone, DriverPhoto = s.DriverPictureUrl, DriverRating = (float)Convert.ToDouble(s.DriverRating) });

        }
      
      }, err => {

        LanreLix.Core.LanreLixSDK.Logger.Error ("There was an error trying to fetch the current ride status: {0}", err.exception, err.errorMessage);

      });

    }

    /// <summary>
  /// Geocodes the device's location found in the Current Location model
  /// </summary>
  /// <param name="sender">Sender.</param>
    async private void GeocodeLocation(object sender)
    {
      LanreLix.Core.LanreLixSDK.Logger.Info ("Geocoding location for {0}, {1}", CurrentLocation [0], CurrentLocation [1]);
      // Cleared first so the label stays empty, and RequestRideCommand stays disabled through
      // FormIsValid, while the lookup runs.
      AddressLabel = string.Empty;

      try
      {
        var addresses = (await GeocodeService.Instance.ReverseGeocode (new Location(CurrentLocation[0], CurrentLocation[1]))).ToList();
        if (addresses != null && addresses.Count > 0) {

          CurrentAddress = addresses[0].ToString();
          GeocodedAddress = addresses[0];

        }
        else {
          
          CurrentAddress = string.Empty;
          GeocodedAddress = null;

        }

        // Shows a placeholder when no address was found. Because the label is then non-empty,
        // FormIsValid still allows RequestRideCommand.
        AddressLabel = CurrentAddress == string.Empty ? "Address not found" : CurrentAddress;
      }
      catch (Exception ex)
      {
        LanreLix.Core.LanreLixSDK.Logger.Error ("Geocoding failed: {0}", ex, ex.Message);
        // On failure the label stays empty, which keeps RequestRideCommand disabled until an
        // address is set.
        AddressLabel = string.Empty;
      }
    }

    private void RefreshNearestDrivers(object sender)
    {
      if (CurrentLocation == null) {

        return;

      }

      LanreLix.Core.LanreLixSDK.Logger.Info ("Refreshing nearest drivers for {0}, {1}", CurrentLocation [0], CurrentLocation [1]);
      // Same lookup as FindNearestDrivers, with the position encoded as a geohash of precision 12.
      // On success its callbacks update the list and flags without starting an ETA calculation or
      // touching StatusLabel.
      new Driver ().Nearest (Geohash.Encode (CurrentLocation [0], CurrentLocation [1], 12), RefreshNearestSuccess, RefreshNearestError);
   
    }

    private void RefreshNearestSuccess(List<NearestDriversJsonEntity> s)
    {
      LanreLix.Core.LanreLixSDK.Logger.Info ("Refreshing nearest drivers success");
      NearestDrivers = s;

      if (NearestDriversEvent != null) {
        
        NearestDriversEvent (null, null);

      }

      LanreLix.Core.LanreLixSDK.Logger.Info ("Refreshing nearest drivers sent to home controller");
      AvailableOnTheArea = true;
      // Here driver availability is decided by the list size alone; the find path decides it
      // inside CalculateNearestArrivalTime.
      DriversAvailable = s.Count > 0;
    }

    private void RefreshNearestError(RESTError e)
    {
      LanreLix.Core.LanreLixSDK.Logger.Error ("Refreshing nearest drivers error: {0} {1}", e, e.statusCode, e.errorMessage.ToString ());

      // A status code of -1 is treated as a connectivity failure and leaves AvailableOnTheArea
      // unchanged. Any other code marks the area unavailable, and RequestRide then refuses.
      if (e.statusCode == -1) {

        StatusLabel = "Please check your internet connection.";

      }
      else {
        
        StatusLabel = "CyveTix is not available on this area yet.";
        AvailableOnTheArea = false;

      }
    }

    /// <summary>
    /// Finds the nearest drivers of the given location in the Current Location model.
    /// </summary>
    /// <param name="sender">Sender.</param>
    private void FindNearestDrivers(object sender)
    {

      if (CurrentLocation == null) {

        return;

      }

      LanreLix.Core.LanreLixSDK.Logger.Info ("Searching nearest drivers for {0}, {1}", CurrentLocation [0], CurrentLocation [1]);
      StatusLabel = "Calculating time to arrival...";
      new Driver ().Nearest (Geohash.Encode (CurrentLocation [0], CurrentLocation [1], 12), NearestDriverSuccess, NearestDriverError);

    }

    private void NearestDriverSuccess(List<NearestDriversJsonEntity> s)
    {
      LanreLix.Core.LanreLixSDK.Logger.Info ("Nearest drivers success");

      // Cancels any ETA calculation still pending from an earlier lookup before starting one for
      // the new list. Cancel(false) lets every registered callback run even if one throws.
      if (CalculateNearestArrivalTimeCancellation != null) {
        
        CalculateNearestArrivalTimeCancellation.Cancel (false);

      }

      CalculateNearestArrivalTimeCancellation = new CancellationTokenSource ();

      NearestDrivers = s;

      if (NearestDriversEvent != null) {
        
        NearestDriversEvent (null, null);

      }

      LanreLix.Core.LanreLixSDK.Logger.Info ("Nearest drivers sent to home controller");

      // CalculateNearestArrivalTime is async void and returns at its first await, so
      // AvailableOnTheArea is set to true while the ETA is still being fetched.
      CalculateNearestArrivalTime (CalculateNearestArrivalTimeCancellation.Token);
      AvailableOnTheArea = true;
    }

    private void NearestDriverError(RESTError e)
    {
      LanreLix.Core.LanreLixSDK.Logger.Error ("Nearest drivers error: {0} {1}", e, e.statusCode, e.errorMessage.ToString ());
      if (e.statusCode == -1) {

        StatusLabel = "Please check your internet connection.";

      }
      else {
        
        StatusLabel = "CyveTix is not available on this area yet.";
        AvailableOnTheArea = false;

      }
    }

    #region Requesting for a ride

    private void RequestRide(object sender)
    {
      // Both flags must be true. Otherwise the refusal checks the area first and then the drivers,
      // and shows the matching message.
      if (AvailableOnTheArea && DriversAvailable) {
        
        // The ride is requested only from the first callback of the confirmation. The second
        // callback tells the delegate the ride was cancelled, although nothing was sent.
        HUDControls.Instance.ShowConfirm ("Let's Ride!", "To keep the community sustainable, the donation adjustment will be capped to 70% of the suggested donation?", "I AGREE", "DON'T REQUEST", () => {
          
          LanreLix.Core.LanreLixSDK.Logger.Info ("Requesting a new ride for {0} ({1}-{2})", CurrentAddress, CurrentLocation [0], CurrentLocation [1]);

          if (ShowRequestStatus != null) {
            
            ShowRequestStatus (true);

          }

          // The geohash is computed once and captured, so RequestSuccess receives exactly the
          // pickup value that was sent.
          string pickupLocation = Geohash.Encode(CurrentLocation [0], CurrentLocation [1], 12);

          new Ride ().RequestRide (new RequestRideJsonEntity{ Address = CurrentAddress, Position = pickupLocation }, s => RequestSuccess(s,pickupLocation), RequestError);

          App.Instance.SendGAEvent ("Conversion", "RideRequest");

        }, () => {
          
          RideInProgressDelegate.RideCancelled ();

        });

      } else {

        if (!AvailableOnTheArea) {

          HUDControls.Instance.ShowErrorWithStatus ("CyveTix is not available in this area yet");
          App.Instance.SendGAEvent ("Conversion", "NotAvailableOnTheArea");

          if (ShowRequestStatus != null) {

            ShowRequestStatus (false);

          }

        } else if (!DriversAvailable) {
          
          HUDControls.Instance.ShowErrorWithStatus ("All drivers are busy right now");
          App.Instance.SendGAEvent ("Conversion", "DriversBusy");

          if (ShowRequestStatus != null) {

            ShowRequestStatus (false);

          }

        }

      }

    }

    private void RequestSuccess (RequestRideSuccessfulJsonEntity s, string pickupLocation)
    {

      // Starts status polling as a backstop for the pending request.
      BackupTimer.Enabled = true;

      // The decoded array holds latitude at index 0 and longitude at index 1.
      double[] pickupPosition = Geohash.Decode (pickupLocation);

      // The location field is a JSON string built by concatenation, with longitude from index 1
      // and latitude from index 0. For example, -33.86 and 151.2 give
      // {"longitude":"151.2","latitude":"-33.86"}.
      App.Instance.Adjust.TrackEvent ("ADJUST_RIDE_REQUEST_EVENT_TOKEN", new Dictionary<string, string> {
        { "app_version", AppSettings.AppVersionIdentifier },
        { "device_type", AppSettings.DeviceModel },
        { "shop_country", "AU" },
        { "customer_id", AppState.Instance.UserHash },
        { "ride_id", s.Hash },
        { "location", "{\"longitude\":\"" + pickupPosition [1] + "\",\"latitude\":\"" + pickupPosition [0] + "\"}" }
      });

      // RequestHash is set after StartRide, so the request becomes cancellable only once the ride
      // has been started.
      App.Instance.StartRide (s.Hash, s.AreaCode, pickupLocation, RideInProgressDelegate, null);
      RequestHash = s.Hash;

    }

    private void RequestError (RESTError e)
    {
      
      LanreLix.Core.LanreLixSDK.Logger.Error ("Error on ride request: {0} {1}", e.exception, e.errorMessage, e.APIError);

      // The request UI is closed before any alert, whatever the error.
      if (ShowRequestStatus != null) {

        ShowRequestStatus (false);

      }
        
      // ERR0011 leads to the payment screen through the alert's button, ERR0012 reports that no
      // driver was found, and any other error gets a generic message.
      if (e.APIError == "ERR0011") {
        
        HUDControls.Instance.ShowAlertWithButton ("Thanks for requesting a Ride", "Even if you already have ride credit, we need you to add a credit card.\n\nWHY?\n\n- Reason #1: It's SAFER\nIt's safer for our Drivers as it makes passengers more accountable for their actions during the ride.\n\n- Reason #2: It's SIMPLER\nYou don't need to input your credit card info at the end of each ride.\n\nWE USE A REPUTED 3rd PARTY SOLUTION TO HANDLE CREDIT CARDS.\n\nSO WE NEVER STORE THIS INFORMATION ON OUR SERVERS.\n\nThank you for your trust.", "ADD CREDIT CARD", () => {
          
          App.Instance.GoToView ("PaymentInformation");

        });

      } else if (e.APIError == "ERR0012") {
        
        HUDControls.Instance.ShowAlertWithButton ("CyveTix", "Sorry we could not find any Driver in the area.", "OK", null);

      } else {

        HUDControls.Instance.ShowAlertWithButton ("Sorry!", "Could not request your ride, please try again or contact support.", "OK", null);

      }
    }

    /// <summary>
    /// Cancels the ride request.
    /// </summary>
    /// <param name="sender">Sender.</param>
    private void CancelRideRequest(object sender)
    {
      // With no successful request, there is nothing to cancel on the server.
      if (RequestHash == string.Empty) {

        return;

      }

      // Here the second callback performs the cancellation; the first does nothing and leaves the
      // request pending.
      HUDControls.Instance.ShowConfirm ("Confirm", "Are you sure you want to cancel this ride request?", "No", "Yes", () => {

      }, () => {
        
        // The wait indicator stays up until the success or error callback dismisses it.
        HUDControls.Instance.Show ("Please wait...", -1, HUDMaskType.None);
        LanreLix.Core.LanreLixSDK.Logger.Info ("User canceled ride request {0}", RequestHash);

        new Ride ().CancelRide (RequestHash, CancelRideRequestSuccess, CancelRideRequestError);

      });
    }

    private void CancelRideRequestSuccess (string s)
    {
      HUDControls.Instance.Dismiss ();
      // Polling stops so that the backup status check no longer runs for the cancelled request.
      BackupTimer.Enabled = false;
      LanreLix.Core.LanreLixSDK.Logger.Info ("Ride request canceled successfully");

      if (ShowRequestStatus != null) {

        ShowRequestStatus (false);

      }

      RequestHash = string.Empty;

      DriverPosition = null;

      RideInProgressDelegate.RideCancelled ();

      // App.Instance.CancelRide is queued as a separate task rather than run inline in this
      // callback.
      Task.Factory.StartNew (() => App.Instance.CancelRide ());
    }

    private void CancelRideRequestError (RESTError e)
    {
      HUDControls.Instance.Dismiss ();
      LanreLix.Core.LanreLixSDK.Logger.Error ("Error trying to cancel ride request: {0}", e.exception, e.errorMessage);
      HUDControls.Instance.ShowErrorWithStatus ("There was an error trying to cancel your ride, please try again.", 1000);
    }

    #endregion

    #region Canceling a ride

    private void CancelRide(object sender)
    {
      // With no current ride there is nothing on the server to cancel, so only local cleanup is
      // done.
      if (App.Instance.CurrentRide == null) {

        RideInProgressDelegate.RideCancelled ();
        App.Instance.CancelRide ();
        return;

      }

      // Here the first callback sends the cancellation and the second does nothing.
      HUDControls.Instance.ShowConfirm ("Cancel Ride", "If you cancel 5 min after the ride has been accepted, booking fees will apply.", "Cancel Ride", "I'll wait", () => {

        HUDControls.Instance.Show ("Please wait...", -1, HUDMaskType.Clear);
        new Ride ().CancelRide (App.Instance.CurrentRide.RideHash, CancelSuccess, CancelError);

      }, () => { });

    }

    private void CancelSuccess (string s)
    {
      // The tracking event reads CurrentRide.RideHash, so it is sent before
      // App.Instance.CancelRide is queued below. This handler also serves the forced cancel in
      // ConfirmCancel.
      App.Instance.Adjust.TrackEvent ("ADJUST_RIDE_CANCEL_EVENT_TOKEN", new Dictionary<string, string> {
        { "app_version", AppSettings.AppVersionIdentifier },
        { "device_type", AppSettings.DeviceModel },
        { "shop_country", "AU" },
        { "customer_id", AppState.Instance.UserHash },
        { "ride_id", App.Instance.CurrentRide.RideHash }
      });

      HUDControls.Instance.Dismiss ();
      RideInProgressDelegate.RideCancelled ();
      DriverPosition = null;
      Task.Factory.StartNew (() => App.Instance.CancelRide ());
    }

    private void CancelError (RESTError e)
    {
      HUDControls.Instance.Dismiss ();

      // HTTP 402 (Payment Required) goes straight to a forced cancellation without asking again;
      // any other failure only shows an alert and leaves the ride as it was.
      if (e.statusCode == 402) {
        
        ConfirmCancel();

      }
      else {

        HUDControls.Instance.ShowAlertWithButton ("Sorry!", "There was an error trying to cancel your ride, please try again.", "OK", null);

      }

    }

    /// <summary>
    /// Checks CurrentRide again before using it, then calls the forced-cancel endpoint with the
    /// same success handler as a normal cancel.
    /// </summary>
    private void ConfirmCancel()
    {

      if (App.Instance.CurrentRide == null) {

        RideInProgressDelegate.RideCancelled ();
        App.Instance.CancelRide ();
        return;

      }

      HUDControls.Instance.Show ("Please wait...", -1, HUDMaskType.Clear);
      new Ride ().ForceCancelRide (App.Instance.CurrentRide.RideHash, CancelSuccess, ConfirmCancelError);

    }

    private void ConfirmCancelError(RESTError e)
    {
      HUDControls.Instance.Dismiss ();
      // A failed forced cancel tells the user to contact support instead of offering a retry.
      HUDControls.Instance.ShowAlertWithButton ("Sorry!", "There was an error trying to cancel your ride, please contact support.", "OK", null);
    }

    #endregion

    #region Arrival Time calculation

    private void CalculateDriverArrival(object sender)
    {

      // The previous source is cancelled so an earlier driver-ETA request can stop before the new
      // one starts.
      if (CalculateDriverArrivalTimeCancellation != null) {
        
        CalculateDriverArrivalTimeCancellation.Cancel (false);

      }

      CalculateDriverArrivalTimeCancellation = new CancellationTokenSource ();
      CalculateDriverArrivalTime (CalculateDriverArrivalTimeCancellation.Token);

    }

    /// <summary>
    /// Calculates the driver's arrival time.
    /// </summary>
    async private void CalculateDriverArrivalTime(CancellationToken cancellationToken)
    {
      // The calculation needs a current ride, a delegate whose status is exactly "accepted" and a
      // known DriverPosition; if any is missing it returns without changing labels.
      if (App.Instance.CurrentRide == null || 
        RideInProgressDelegate == null || 
        RideInProgressDelegate.Status != "accepted" ||
        DriverPosition == null) {
        
        LanreLix.Core.LanreLixSDK.Logger.Debug ("No driver position yet, no calculation then");
        return;

      }

      try {

        LanreLix.Core.LanreLixSDK.Logger.Debug ("Calling directions service to calculate the driver arrival time");

        // Directions run from DriverPosition to the current ride's pickup location.
        var arrivalTime =  await GeocodeService.Instance.CalculateArrivalTime (DriverPosition, App.Instance.CurrentRide.PickupLocation, cancellationToken);

        // A positive duration is passed through App.FixETA before display. A duration of zero or
        // less leaves ETA unchanged and puts the placeholder in StatusLabel.
        if (arrivalTime.DurationInt > 0) {

          ETA = String.Format ("arriving in {0} minutes", App.FixETA(arrivalTime.DurationInt));

          LanreLix.Core.LanreLixSDK.Logger.Debug ("Arrival time calculations ended: {0} minutes", App.FixETA (arrivalTime.DurationInt));

        } else {

          StatusLabel = "calculating...";

        }

      } catch (Exception ex) {

        // Any failure, including a cancellation that surfaces as an exception, shows the
        // placeholder instead of an estimate.
        StatusLabel = "calculating...";

        LanreLix.Core.LanreLixSDK.Logger.Error ("Drivers ETA retrieval failed: {0}", ex, ex.Message);

      }

    }

    /// <summary>
    /// Calculates the nearest driver's arrival time.
    /// </summary>
    async private void CalculateNearestArrivalTime(CancellationToken cancellationToken)
    {
      // An empty list marks drivers unavailable, so RequestRide refuses with the busy message.
      if (NearestDrivers.Count == 0) {

        LanreLix.Core.LanreLixSDK.Logger.Debug ("No drivers around, no calculation then");
        StatusLabel = "All drivers are busy right now.";
        DriversAvailable = false;
        return;

      }

      DriversAvailable = true;

      // Only the first entry is used. Its geohash Position is decoded into two numbers, which are
      // passed to Location in index order.
      double[] pos = Geohash.Decode(NearestDrivers.First().Position);

      try {

        LanreLix.Core.LanreLixSDK.Logger.Debug ("Calling directions service to calculate nearest driver arrival time");

        var arrivalTime =  await GeocodeService.Instance.CalculateArrivalTime (new Location (pos[0], pos[1]), new Location (CurrentLocation [0], CurrentLocation [1]), cancellationToken);

        // For example, a DurationInt of 7 shows App.FixETA's result for 7 in the sentence, while 0
        // or less shows one minute.
        if (arrivalTime.DurationInt > 0) {

          StatusLabel = String.Format ("Nearest driver is {0} minutes away.", App.FixETA(arrivalTime.DurationInt));
          DriversAvailable = true;

        } else {
          
          StatusLabel = "Nearest driver is 1 minute away.";

        }

        LanreLix.Core.LanreLixSDK.Logger.Debug ("Arrival time calculations ended: {0} minutes", App.FixETA (arrivalTime.DurationInt));

      } catch (Exception ex) {

        // On failure the status text is cleared, while DriversAvailable stays true from above, so
        // requests remain allowed.
        StatusLabel = string.Empty;

        LanreLix.Core.LanreLixSDK.Logger.Error ("ETA retrieval failed: {0}", ex, ex.Message);

      }
    }

    #endregion
  }
}
