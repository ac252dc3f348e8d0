/*
 * Drives the driver's screen for an accepted ride, turning button commands into server calls
 * through a Ride client and reporting each outcome to the view through events. The constructor
 * wires the commands and subscribes to the shared driver-mode object's cancellation and directions
 * notifications. It also seeds the ETA and route from any direction already known. The view must
 * set RideOffer before any command runs, because the command handlers read the offer's hash
 * without a null check. The ETA and route are changed by assigning whole new property helpers, and
 * ResetSlidersEvent is raised whenever a confirmation is declined or a server call fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReactiveUI;
using Splat;
using System.Reactive;
using System.Reactive.Linq;
using RideShare.Core.Models;
using System.Runtime.Serialization;
using RideShare.Core.API;
using LanreLix.Core;
using System.Globalization;

namespace RideShare.Core
{
	[DataContract]
	public class RideAcceptedViewModel : ReactiveObject
	{
		/// <summary>
		/// Backing field for RideOffer, which stays null until the view assigns it.
		/// </summary>
		RideOffer _rideOffer;
		/// <summary>
		/// Each helper here is built from Observable.Never, so its value is only ever the initial
		/// value given to ToProperty; changing the shown text means assigning a new helper.
		/// </summary>
		ObservableAsPropertyHelper<string> _arrivalTime;
		ObservableAsPropertyHelper<string> _routePath;

		public ReactiveCommand<object, Unit> ArrivedCommand;
		public ReactiveCommand<object, Unit> StartRideCommand; 
		public ReactiveCommand<object, Unit> EndRideCommand; 
		public ReactiveCommand<object, Unit> CancelRideCommand; 

		public event EventHandler<EventArgs> ResetSlidersEvent;
		public event EventHandler<EventArgs> ArrivedEvent;
		public event EventHandler<EventArgs> RideStartedEvent;
		public event EventHandler<EventArgs> RideEndedEvent;
		public event EventHandler<EventArgs> RideCanceledEvent;
		public event Action CallSupport;

		/// <summary>
		/// Client shared by the arrive, start and end calls; CancelRide creates its own instance
		/// instead.
		/// </summary>
		Ride rideAPI;

		ISoundPlayer soundPlayer;

		public RideAcceptedViewModel ()
		{
			// These defaults stay until a direction is known: "(calculating)" for the ETA and an
			// empty route.
			_arrivalTime = ObservableAsPropertyHelper<string>.Default ("(calculating)");
			_routePath = ObservableAsPropertyHelper<string>.Default (string.Empty);

			ArrivedCommand = ReactiveCommand.Create<object> (Arrived);
			StartRideCommand = ReactiveCommand.Create<object> (StartRide);
			EndRideCommand = ReactiveCommand.Create<object> (EndRide);
			CancelRideCommand = ReactiveCommand.Create<object> (CancelRide);
			// Subscribes to driver-mode events in the constructor; they are removed once this ride
			// has ended or been canceled.
			App.Instance.DriverMode.RideCanceled += RideCanceled;
			App.Instance.DriverMode.DirectionsReady += DirectionsReady;

			rideAPI = new Ride ();

			// The cancel alert sound is resolved from Splat's locator and loaded up front, so
			// RideCanceled only has to play it.
			soundPlayer = Locator.Current.GetService<ISoundPlayer> ();
			soundPlayer.SetSound("cancelAlert.caf");

			// When driver mode already has a direction, the ETA and route are filled at once
			// instead of waiting for the next DirectionsReady. The duration passes through
			// App.FixETA and is formatted as "ETA: n minutes".
			if (App.Instance.DriverMode.CurrentDirection != null) {
				_arrivalTime = Observable.Never<string> ().
					ToProperty (this, x => x.ArrivalTime, string.Format("ETA: {0} minutes", App.FixETA(App.Instance.DriverMode.CurrentDirection.ArrivalTime.DurationInt).ToString()));
				
				_routePath = Observable.Never<string> ().
					ToProperty (this, x => x.RoutePath, App.Instance.DriverMode.CurrentDirection.ArrivalTime.RoutePolyline);
			}

			App.Instance.DriverMode.SendFirstPosition ();
		}

		public RideOffer RideOffer {
			get {
				return _rideOffer;
			}
			// The setter runs Ready, so an offer assigned while already arrived or started
			// switches the ETA text to "Rider onboard".
			set {
				_rideOffer = value;
				Ready ();
			}
		}

		/// <summary>
		/// Shows "Driver Mode" while no offer is set.
		/// </summary>
		public string WithPassengerName {
			get {
				return RideOffer == null ? "Driver Mode" : "With " + RideOffer.PassengerName;
			}
		}
			
		public string ArrivalTime {
			get {
				return _arrivalTime.Value;
			}
		}

		public string RoutePath {
			get {
				return _routePath.Value;
			}
		}

		/// <summary>
		/// Halves the offer's rating, so a stored 9 yields 4.5; this throws if RideOffer is null.
		/// </summary>
		public float PassengerRating
		{
			get {
				return RideOffer.PassengerRating/2f;
			}
		}

		void Ready()
		{
			// Only these two statuses override the ETA; any other status keeps the text that is
			// already set.
			if (RideOffer.RideStatus == "arrived" ||
			    RideOffer.RideStatus == "started") {
				_arrivalTime = Observable.Never<string> ().
					ToProperty (this, x => x.ArrivalTime, "Rider onboard");
			}
		}

		void CancelRide(object sender)
		{
			// The first callback sends the cancellation to the server; the second does nothing and
			// leaves the ride as it is.
			HUDControls.Instance.ShowConfirm("Support", "Are you sure you want to cancel this ride?", "Cancel Ride", "Back", () => {

				new Ride().CancelRide(RideOffer.RideHash, s => {
					LanreLixSDK.Logger.Info ("Ride canceled by driver!!!!");
					// Counts today's driver cancellations and saves the count before running the
					// same cleanup as a cancellation that comes from driver mode.
					AppState.Instance.RidesCanceledToday += 1;
					AppState.Instance.Save ();

					// Reuses the handler subscribed to driver mode, so unsubscribing, the alert
					// sound, clearing the offer and raising RideCanceledEvent happen the same way
					// whoever cancels.
					this.RideCanceled(this, null);
				}, e => {
					HUDControls.Instance.ShowAlertWithButton ("Error", "There was an error trying to cancel your ride, please contact our support: " + AppSettings.SupportPhone, "OK");
				});
			}, () => {});
		}

		void DirectionsReady (object sender, DirectionsEventArgs e)
		{
			// If not ready then the events are going to be fired again
			// until trips is accepted
			if (RideOffer == null) {
				return;
			}

			// While the driver is en route, the ETA follows the event's duration; once the ride is
			// arrived or started, it keeps "Rider onboard".
			if (RideOffer.RideStatus != "arrived" &&
			    RideOffer.RideStatus != "started") {
				_arrivalTime = Observable.Never<string> ().
					ToProperty (this, x => x.ArrivalTime, string.Format("ETA: {0} minutes",
																  App.FixETA(e.ArrivalTime.DurationInt).ToString()));
			}

			// The route comes from driver mode's current direction rather than from the event
			// args, and it is refreshed in every status.
			_routePath = Observable.Never<string> ().
				ToProperty (this, x => x.RoutePath, App.Instance.DriverMode.CurrentDirection.ArrivalTime.RoutePolyline);
		}

		void RideCanceled (object sender, EventArgs e)
		{
			// Unsubscribing first keeps later notifications from reaching this finished view
			// model.
			App.Instance.DriverMode.RideCanceled -= RideCanceled;
			App.Instance.DriverMode.DirectionsReady -= DirectionsReady;
			soundPlayer.Play (1);

			// Clear offer so driver mode doesn't 
			// get forever stuck waiting for this offer
			App.Instance.DriverMode.CurrentOffer = null;

			if (RideCanceledEvent != null) {
				RideCanceledEvent (this, null);
			}
		}

		void Arrived (object sender)
		{
			HUDControls.Instance.Show ("Please wait...");
			// On success, and also on ERR0033, the view gets ArrivedEvent and the conversion is
			// recorded. A repeated tap after the passenger was already notified therefore still
			// advances the screen, while any other error only shows an alert.
			rideAPI.DriverArrived (RideOffer.RideHash, s => {
				HUDControls.Instance.Dismiss ();
				if (ArrivedEvent != null) {
					ArrivedEvent (this, null);
				}
				App.Instance.SendGAEvent("Conversion", "DriverArrived");

			}, e => {
				HUDControls.Instance.Dismiss ();
				if(e.APIError == "ERR0033") {
					HUDControls.Instance.ShowAlertWithButton ("Oops", "You have already notified the passenger.", "OK");
					LanreLixSDK.Logger.Error ("Error sending the arrived notification - INVALID RIDE STATUS: {0}", e.exception, e.APIError);
					if(ArrivedEvent != null) {
						ArrivedEvent(this, null);
					}
					App.Instance.SendGAEvent("Conversion", "DriverArrived");
				} else {
					LanreLixSDK.Logger.Error ("Error sending the arrived notification: {0}", e.exception, e.APIError);
					HUDControls.Instance.ShowAlertWithButton ("Oops", "There was an error trying to notify the passenger, please contact our support", "OK");
				}
			});
		}

		void StartRide (object sender)
		{
			// The first callback lets the view undo the slider swipe; the second starts the ride
			// on the server.
			HUDControls.Instance.ShowConfirm ("Confirm", "Are you ready to start your ride?", "No", "Yes", () => {
				// Cancel button clicked
				if (ResetSlidersEvent != null)
				{
					ResetSlidersEvent(this, null);
				}
			}, () => {
				HUDControls.Instance.Show ("Please wait...");
				// Driver-mode state and RideStartedEvent change only after the server accepts the
				// start. A failure leaves them untouched and resets the sliders once the alert is
				// dismissed.
				rideAPI.BeginRide (RideOffer.RideHash, s => {
					IAdjustWrapper adjust = App.Instance.Adjust;
					var adjustArgs = new Dictionary<string, string>();
					adjustArgs.Add("app_version", AppSettings.AppVersionIdentifier);
					adjustArgs.Add("device_type", AppSettings.DeviceModel);
					adjustArgs.Add("shop_country", "AU");
					adjustArgs.Add("driver_id", AppState.Instance.UserHash);
					adjustArgs.Add("ride_id", RideOffer.RideHash);

					adjust.TrackEvent("YOUR_RIDE_STARTED_EVENT_TOKEN", adjustArgs);

					HUDControls.Instance.Dismiss ();
					App.Instance.DriverMode.StartRide ();
					if (RideStartedEvent != null) {
						RideStartedEvent (this, null);
					}

					App.Instance.SendGAEvent("Conversion", "RideStarted");

				}, e => {
					HUDControls.Instance.Dismiss ();
					LanreLixSDK.Logger.Error ("Error starting the ride: {0}", e.exception, e.APIError);

					HUDControls.Instance.ShowAlertWithButton ("Oops", "There was an error trying to start your ride, please contact our support.", "OK", () => {
						// Cancel button clicked
						if (ResetSlidersEvent != null)
						{
							ResetSlidersEvent(this, null);
						}
					});

				});
			});
		}

		void EndRide (object sender)
		{
			HUDControls.Instance.ShowConfirm ("Confirm", "Confirm to end ride?", "No", "Yes", () => {
				// Cancel button clicked
				if (ResetSlidersEvent != null) {
					ResetSlidersEvent (this, null);
				}
			}, () => {
				// Both prompt outcomes end driver-mode tracking locally before the server call.
				// "No tolls" sends an empty amount, and the other path passes on the entered text.
				HUDControls.Instance.ShowPrompt ("Toll", "Do you want to add toll to this ride?", "No tolls", "Ok", () => {
					App.Instance.DriverMode.EndRide ();
					SendEndRide (string.Empty);
				}, s => {
					App.Instance.DriverMode.EndRide ();
					SendEndRide (s);
				});
			});
		}

		void SendEndRide(string tollAmount = "")
		{
			float toll;
			// Parses with the invariant culture, so "12.50" gives 12.5. Empty or non-numeric text
			// throws, and the catch turns it into 0.
			try {
				toll = (float)Convert.ToDouble(tollAmount, CultureInfo.InvariantCulture);
			} catch {
				toll = 0.0f;
			}
			LanreLixSDK.Logger.Info ("Finishing ride {0} with toll amount {1}", RideOffer.RideHash, toll);
			HUDControls.Instance.Show ("Finishing ride...");
			// Driver mode builds the finish payload for this ride hash, and only the toll is set
			// here.
			FinishRideJsonEntity jsonRide =  App.Instance.DriverMode.GetFinishRideJson (RideOffer.RideHash);
			jsonRide.TollAmount = toll;
			rideAPI.EndRide (RideOffer.RideHash, jsonRide, s => {
				IAdjustWrapper adjust = App.Instance.Adjust;
				var args = new Dictionary<string, string>();
				args.Add("app_version", AppSettings.AppVersionIdentifier);
				args.Add("device_type", AppSettings.DeviceModel);
				args.Add("shop_country", "AU");
				args.Add("driver_id", AppState.Instance.UserHash);
				args.Add("ride_id", RideOffer.RideHash);

				adjust.TrackEvent("YOUR_RIDE_ENDED_EVENT_TOKEN", args);
				// The subscriptions are dropped only on success, so after a failed end call this
				// view model still receives cancellation and directions updates.
				App.Instance.DriverMode.RideCanceled -= RideCanceled;
				App.Instance.DriverMode.DirectionsReady -= DirectionsReady;
				HUDControls.Instance.Dismiss ();
				if (RideEndedEvent != null) {
					RideEndedEvent (this, null);
				}
				App.Instance.SendGAEvent("Conversion", "RideEnded");

			}, e => {
				HUDControls.Instance.Dismiss ();
				LanreLixSDK.Logger.Error ("Error finishing the ride: {0}", e.exception, e.APIError);
				// After a failed end, the sliders reset once the alert closes, even though driver
				// mode's EndRide has already run.
				HUDControls.Instance.ShowAlertWithButton ("Oops", "There was an error trying to end your ride, please contact our support.", "OK", () => {
					// Cancel button clicked
					if (ResetSlidersEvent != null)
					{
						ResetSlidersEvent(this, null);
					}
				});
			});
		}
	}
}
