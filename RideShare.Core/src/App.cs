/*
 * Holds app-wide state in one lazily created instance and coordinates startup, login, rides and
 * the area wake-up call, telling the UI layer what to show through events such as GoToViewEvent.
 * Start begins GPS updates, and WakeUpCall waits for a non-zero latitude before sending a
 * 12-character geohash to the Area API. On success the area configuration is copied into
 * AppSettings, then any unfinished ride, pending donation or message of the day is handled before
 * going to "ForceHomeGeocode". On failure, 401 logs out, 426 forces an update and anything else
 * offers a retry. User state lives in AppState.Instance and is saved after each change.
 */
using System.Diagnostics;
using ReactiveUI;
using Splat;
using System;
using System.Globalization;
using System.Collections.Generic;
using LanreLix.Core;
using Akavache;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using System.Linq;
using RideShare.Core.API;
using RideShare.Core.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace RideShare.Core
{
	public class App
	{
		private static App _Instance;

		public event EventHandler<EventArgs> ApplicationReady;
		public event EventHandler<EventArgs> UserLogged;
		public event EventHandler<EventArgs> NewUserArrived;
		public event EventHandler<NewUserCreatedEventArgs> NewUserSuccess;
		public event EventHandler<EventArgs> LoginFailed;
		public event EventHandler<GoToViewEventArgs> GoToViewEvent;
		public event Action<AreaInfoJsonEntity> ForceDriverModeEvent;
		public event Action<AreaInfoJsonEntity> ForceRideInProgressEvent;
		public event Action<AreaInfoJsonEntity> ForceDonationEvent;
		private IGoogleAnalyticsInterface GoogleAnalyticsInstance;

		private readonly Lazy<DriverMode> _DriverMode = new Lazy<DriverMode>(() => new DriverMode());

		public GPSService GPS = new GPSService();
		public RideInProgress CurrentRide;
		public PendingDonationJsonEntity PendingDonation;

		private IAdjustWrapper _adjust;

		public App ()
		{
			// The application name is set before EnsureInitialized so that the blob caches are
			// initialised under that name.
			Akavache.BlobCache.ApplicationName = "RideSurfing";
			Akavache.BlobCache.EnsureInitialized ();
		}

		/// <summary>
		/// Created on first access; the code below reaches shared state through this property, for
		/// example Instance.GoToView.
		/// </summary>
		public static App Instance {
			get {
				if (_Instance == null) {
					_Instance = new App ();
				}
				return _Instance;
			}
		}

		public DriverMode DriverMode {
			get {
				return this._DriverMode.Value;
			}
		}

		/// <summary>
		/// Resolved from the Splat locator on first use. If resolving throws, the error is logged,
		/// null is returned and the next access tries again.
		/// </summary>
		public IAdjustWrapper Adjust {
			get {
				if (_adjust == null) {
					try {
						_adjust = Locator.Current.GetService<IAdjustWrapper> ();
					} catch (Exception ex) {
						LanreLixSDK.Logger.Error ("Could not instantiate AdjustWrapper on Core: {0}", ex, ex.Message);
					}
				}
				return _adjust;
			}
		}

		public void Start ()
		{
			// Old log entries are cleared only when AppState does not report a crash.
			if (!AppState.Instance.HasCrashed)
				SaveLogDispatcher.ClearOldLogRegistry();

			GPS.SetAccuracyLevel (GPSAccuracyLevel.Medium);
			GPS.StartLocationUpdates ();
		}

		/// <summary>
		/// Replaces any existing CurrentRide without calling EndRide on it. unfinishedRide is
		/// passed to RideInProgress.StartRide.
		/// </summary>
		public void StartRide (string rideHash, string areaCode, string pickupLocation, IRideInProgressDelegate rideDelegate, AreaInfoJsonEntity unfinishedRide = null)
		{
			CurrentRide = new RideInProgress (rideHash, areaCode, pickupLocation, rideDelegate);
			CurrentRide.StartRide (unfinishedRide);
		}

		public async void EndRide ()
		{
			if (CurrentRide != null) {
				CurrentRide.EndRide ();
				CurrentRide = null;
			}
		}

		/// <summary>
		/// Has the same effect as EndRide: ends any current ride and clears CurrentRide.
		/// </summary>
		public async void CancelRide ()
		{
			if (CurrentRide != null)
				CurrentRide.EndRide ();
			CurrentRide = null;
		}

		/// <summary>
		/// The event is raised only when there are subscribers. aux carries extra data, such as the
		/// URL for "OpenUrl".
		/// </summary>
		public void GoToView (string viewIdentifier, string aux = "")
		{
			if (GoToViewEvent != null)
				GoToViewEvent (this, new GoToViewEventArgs (viewIdentifier, aux));
		}

		public void FireNewUserSuccess (Object sender, NewUserCreatedEventArgs e)
		{
			// Token and hash are saved before the event is forwarded, so handlers already see the
			// stored credentials.
			AppState.Instance.UserToken = e.Data.Token;
			AppState.Instance.UserHash = e.Data.Hash;
			AppState.Instance.Save ();
			SendGAEvent ("Usage", "NewUser", String.Empty, null);
			if (NewUserSuccess != null)
				NewUserSuccess (sender, e);
		}

		public void LoginUser (String token, String facebookId)
		{
			// The Facebook credentials are saved before the API call, so they persist even if
			// login fails.
			AppState.Instance.FacebookToken = token;
			AppState.Instance.FacebookId = facebookId;
			AppState.Instance.Save ();

			var u = new User ();
			u.Login (token, facebookId, delegate(LoginSuccessfulJsonEntity s) {
				HUDControls.Instance.Dismiss ();
				LanreLixSDK.Logger.Debug ("User successfully logged on the API. Hash: {0}", s.Hash);
				AppState.Instance.IsLogged = true;
				AppState.Instance.UserToken = s.Token;
				AppState.Instance.UserHash = s.Hash;
				AppState.Instance.Save ();
				if (UserLogged != null)
					UserLogged (null, null);

				SendGAEvent ("Conversion", "Login", String.Empty, null);
			}, delegate(RESTError e) {
				HUDControls.Instance.Dismiss ();
				LanreLixSDK.Logger.Error ("User API login failed: {0}", e.exception, e.errorMessage.FirstOrDefault ());

				// An empty error list gives a default pair whose Value is null, so that case falls
				// through to LoginFailed. Only the code "ERR0010" raises NewUserArrived.
				if (e.errorMessage.FirstOrDefault().Value == "ERR0010") {
					if (NewUserArrived != null)
						NewUserArrived (null, null);
				} else {
					if (this.LoginFailed != null)
						LoginFailed (null, null);
				}
			});
		}

		public void LogoutUser ()
		{
			AppState.Instance.Reset ();
			AppSettings.FacebookUserInfo = null;
		}

		public void WakeUpCall ()
		{
			// A latitude of exactly 0 counts as no fix yet, so the call waits for the next
			// location update.
			if (GPS.LastLocation.Latitude == 0) {
				GPS.ELocationUpdated += WakeUpCallReady;
			} else
				WakeUpCallReady (this, null);
		}

		private void WakeUpCallReady (Object sender, EventArgs evt)
		{
			// Unsubscribes itself, so one location update triggers a single wake-up call. The
			// retry in WakeUpCallError calls this directly with the last known location.
			GPS.ELocationUpdated -= WakeUpCallReady;

			var areaAPI = new Area ();
			areaAPI.WakeUpCall (Geohash.Encode (GPS.LastLocation.Latitude, GPS.LastLocation.Longitude, 12), WakeUpCallSuccess, WakeUpCallError);
		}

		public void AskForRating ()
		{
			// Null or 0 means the question has not been answered. The first callback stores 1. The
			// second stores 2, turns off the review reminder and opens AppUpdateUrl.
			if (AppState.Instance.LovesRideSurfing == null || AppState.Instance.LovesRideSurfing == 0) {
				HUDControls.Instance.ShowConfirm ("Thank you", "Do you love RideSurfing?", "No thanks.", "Rate us 5 Stars!", delegate {
					AppState.Instance.LovesRideSurfing = 1;
					AppState.Instance.Save ();
				}, delegate {
					AppState.Instance.LovesRideSurfing = 2;
					AppState.Instance.RemindReview = false;
					AppState.Instance.Save ();
					Instance.GoToView ("OpenUrl", AppSettings.AppUpdateUrl);
				});
			}
		}

		public void ShowRatingOptions()
		{
			// Index 0 opens AppUpdateUrl and stops reminders, 1 keeps reminders on, and 2 turns
			// them off without opening anything. Any other index does nothing.
			HUDControls.Instance.ShowActionSheet ("Please help make RideSurfing even more awesome. Rate us on AppStore, quick and easy!", (int c) => {
				if(c == 0){
					AppState.Instance.RemindReview = false;
					AppState.Instance.Save ();
					Instance.GoToView ("OpenUrl", AppSettings.AppUpdateUrl);
				}
				if(c == 1){
					AppState.Instance.RemindReview = true;
					AppState.Instance.Save ();
				}
				if(c == 2)
				{
					AppState.Instance.RemindReview = false;
					AppState.Instance.Save ();
					
				}
			}, "No, thanks.", new string[]{ "Yes, sure!", "Remind me later." });
		}

		public void StartStaging ()
		{
			if (Instance.DriverMode.IsActive) {
				HUDControls.Instance.ShowAlertWithButton ("Error", "You cannot enter staging mode while in driver mode. Please exit driver mode and try again", "OK");
				return;
			}

			HUDControls.Instance.Show ("Please wait...", -1, HUDMaskType.Clear);

			// Endpoints switch to staging before the wake-up call, so that request goes to
			// staging. The last GPS location is used as is, even if there is no fix yet.
			AppSettings.ApiUrl = AppSettings.ApiUrl_STG;
			AppSettings.UDPServerIP = AppSettings.UDPServerIP_STG;

			var a = new Area ();
			a.WakeUpCall (Geohash.Encode (GPS.LastLocation.Latitude, GPS.LastLocation.Longitude, 12), delegate(AreaInfoJsonEntity s) {
				HUDControls.Instance.Dismiss();
				AppSettings.PubnubSubscribeKey = s.SubscribeKey;

				HUDControls.Instance.ShowAlertWithButton ("Warning", "You are entering STAGING mode!\n\nTo go back to the live environment, close and reopen the app.", "OK", delegate {
					App.Instance.GoToView ("Home");
				});
			}, delegate(RESTError e) {
				// On failure the production endpoints are restored, so the app is not left
				// pointing at staging.
				AppSettings.ApiUrl = AppSettings.ApiUrl_PRD;
				AppSettings.UDPServerIP = AppSettings.UDPServerIP_PRD;

				HUDControls.Instance.Dismiss();
				HUDControls.Instance.ShowAlertWithButton("Error", "There was an error trying to enter staging mode, please try again.", "OK");
			});
		}

		private void WakeUpCallSuccess (AreaInfoJsonEntity s)
		{
			LanreLixSDK.Logger.Info ("Wake Up Call success: {0}-{1}", s.AreaCode, s.AreaName);

			AppSettings.PubnubSubscribeKey = s.SubscribeKey;
			AppSettings.AreaCode = s.AreaCode;
			AppSettings.AreaName = s.AreaName;
			AppSettings.ReferralCode = s.ReferralCode;
			// Amounts are parsed as invariant-culture doubles and then converted to int, which
			// rounds to the nearest even number on ties. For example, "10.0" gives 10 and "2.5"
			// gives 2.
			AppSettings.ReferralAmount = Convert.ToInt32 (Convert.ToDouble (s.ReferralAmount, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
			AppSettings.RewardAmount = Convert.ToInt32 (Convert.ToDouble (s.RewardAmount, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
			AppSettings.GeoCoderConfig = s.GeoCoderConfig;
			AppSettings.AppUpdateUrl = s.UpdateUrl;
			AppSettings.UserSupportPhone = s.AreaUserSupportPhone;
			AppSettings.UserSupportEmail = s.AreaUserSupportEmail;
			AppSettings.DriverSupportPhone = s.AreaDriverSupportPhone;
			AppSettings.DriverSupportEmail = s.AreaDriverSupportEmail;
			GeocodeService.Instance.SetBusinessKey (s.GeoCoderConfig);

			// The update prompt does not block: the rest of this method runs whether or not the
			// user answers it.
			if (s.HasUpdate) {
				HUDControls.Instance.ShowConfirm ("Update", "There's a new version of Ride Surfing, do you want to update?", "No", "Yes", delegate {

				}, delegate {
					AppSettings.AppUpdateUrl = s.UpdateUrl;
					GoToView ("SoftUpdate");
				});
			}

			// A non-empty Status means there is an unfinished ride. In that case pending donations
			// and the message of the day are skipped for this wake-up.
			if (!String.IsNullOrEmpty (s.Status))
				HandleUnfinishedRide (s);
			else {
				if (s.PendingDonations != null)
					HandlePendingDonation (s);

				if (s.MessageOfTheDay != null)
					ShowMessageOfTheDay (s.MessageOfTheDay);
			}

			// Reached in every success case, so the home view is requested even while an update
			// prompt or unfinished-ride alert is open.
			SendGAEvent ("Usage", "AppIsReady", String.Empty, null);
			GoToView ("ForceHomeGeocode");
		}

		private void WakeUpCallError (RESTError e)
		{
			LanreLixSDK.Logger.Error ("Wake Up Call failed: {0}", e.exception, e.statusCode);
			switch (e.statusCode) {
			case 401:
				LogoutUser ();
				if (LoginFailed != null)
					LoginFailed (this, null);
				break;
			case 426:
				// For 426, the first error value is a JSON object with "current_version" and
				// "upgrade_url". The URL is stored so that the "ForceUpdate" view can use it.
				KeyValuePair<string, string> item = e.errorMessage.First ();
				JObject o = JsonConvert.DeserializeObject<JObject> (item.Value);
				string version = o ["current_version"].ToString ();
				string url = o ["upgrade_url"].ToString ();

				AppSettings.AppUpdateUrl = url;

				LanreLixSDK.Logger.Error ("App version deprecated. Current version is {0}, required version is {1}",
					AppSettings.AppVersionIdentifier, version);
				
				HUDControls.Instance.ShowAlertWithButton ("Please update",
					"You're using a deprecated version of this app! Enjoy more functionalities by downloading the newest version.",
					"Download", delegate {
						GoToView ("ForceUpdate");
					});
				break;
			default:
				HUDControls.Instance.ShowAlertWithButton ("Oops!",
					"There was an error trying to connect to our servers, please check your internet connection and try again.", "Retry", delegate {
						WakeUpCallReady (this, null);
					});
				break;
			}
		}

		private void HandleUnfinishedRide (AreaInfoJsonEntity rideInfo)
		{
			LanreLixSDK.Logger.Debug ("Unfinished Ride: {0} {1}", rideInfo.Status, rideInfo.RideHash);
			HUDControls.Instance.ShowAlertWithButton ("Information", "You have an unfinished ride, RideSurfing will recover that ride for you.", "OK", delegate {
				// Runs only after the user taps OK. A role of "driver" goes to driver mode, and
				// any other role, including null, goes to the rider's ride in progress.
				if (rideInfo.Role == "driver") {
					if (ForceDriverModeEvent != null)
						ForceDriverModeEvent (rideInfo);
				} else {
					if (ForceRideInProgressEvent != null)
						ForceRideInProgressEvent (rideInfo);
				}
			});
		}

		private void HandlePendingDonation (AreaInfoJsonEntity rideInfo)
		{
			LanreLixSDK.Logger.Info ("There are pending donations, showing the first one");
			// The whole AreaInfoJsonEntity is forwarded, so choosing which donation to show is up
			// to the subscriber.
			if (ForceDonationEvent != null)
				ForceDonationEvent (rideInfo);
		}

		private void ShowMessageOfTheDay (MessageOfTheDayJsonEntity motd)
		{
			// The id is recorded and saved before display, so each message is shown at most once.
			// Types other than Text and Image are recorded but never shown.
			if (AppState.Instance.ShownMessages.Contains (motd.MessageId))
				return;

			AppState.Instance.ShownMessages.Add (motd.MessageId);
			AppState.Instance.Save ();

			if (motd.Type == MOTDType.Text) {
				HUDControls.Instance.ShowAlertWithButton (motd.Title, motd.Content, "OK");
			} else if (motd.Type == MOTDType.Image) {
				HUDControls.Instance.ShowPopupImage (motd.Content);
			}
		}

		public void SendGAEvent (string category, string action, string label = "", double? value = null)
		{
			// If resolving throws, nothing is sent. If it returns null, the event is skipped and
			// resolution is tried again on the next call.
			if (GoogleAnalyticsInstance == null)
				try {
					GoogleAnalyticsInstance = Locator.Current.GetService<IGoogleAnalyticsInterface> ();
				} catch (Exception ex) {
					LanreLixSDK.Logger.Error ("Could not instantiate GoogleAnalytics on Core: {0}", ex, ex.Message);
					return;
				}

			if (GoogleAnalyticsInstance != null) {
				GoogleAnalyticsInstance.AddEvent (category, action, label, value);
				LanreLixSDK.Logger.Debug ("Event sent to GoogleAnalytics on Core: {0} - {1}", category, action);
			}
		}

		public static int FixETA (int originalMinutes)
		{
			// The input is divided by 60 and rounded up. For example, 125 becomes ceil(2.08) = 3,
			// which gets a corrector of 1 and returns 4. Any value from 1 to 60 becomes 1 and
			// returns 3.
			originalMinutes = Convert.ToInt32(Math.Ceiling(originalMinutes / 60.0));

			// An input of 0, or from -59 to -1 (whose ceiling is 0), returns a fixed 5. Lower
			// values, such as -90 giving -1, match no band and are returned without a corrector.
			if (originalMinutes == 0)
				return 5;

			int corrector = 0;
			if (originalMinutes == 1 )
				corrector = 2;
			else if (originalMinutes >= 2 && originalMinutes <= 6)
				corrector = 1;
			else if (originalMinutes >= 7 && originalMinutes <= 11)
				corrector = 2;
			else if (originalMinutes >= 12 && originalMinutes <= 21)
				corrector = 3;
			else if (originalMinutes >= 22)
				corrector = 4;

			return originalMinutes + corrector;
		}
	}
}
