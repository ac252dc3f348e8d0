/*
 * Backs a driver's home screen by listening to DriverMode for new ride offers, cancellations and
 * directions, and re-raising them as its own events for the view. A new offer stores RideOffer,
 * resets the ETA text and starts a one-second countdown that beeps and lowers RemainingTime.
 * Accepting calls the ride API, stops the countdown and sound, and the reply either restores the
 * offer or clears it. Cancel, expiry and failed accept each clear RideOffer together with
 * DriverMode.CurrentOffer. FindNearestDrivers is a separate path that queries drivers near the
 * last GPS fix.
 */
using System;
using ReactiveUI;
using Splat;
using System.Reactive;
using System.Reactive.Linq;
using RideShare.Core.Models;
using RideShare.Core.API;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RideShare.Core
{
	[DataContract]
	public class DriverHomeViewModel : ReactiveObject
	{
		static LanreLix.Logger.ILogger Logger { get { return LanreLix.Core.LanreLixSDK.Logger; } }
		private int _remainingTime; 
		private ObservableAsPropertyHelper<string> _arrivalTime = ObservableAsPropertyHelper<string>.Default(string.Empty);

		public RideOffer RideOffer;
		ISoundPlayer soundPlayer;

		private System.Threading.Timer RideAcceptTimer;

		public List<NearestDriversJsonEntity> NearestDrivers;
		public ReactiveCommand<object, Unit> FindNearestDriversCommand;
		public ReactiveCommand<object, Unit> AcceptRideCommand;

		public event EventHandler<EventArgs> NearestDriversEvent;
		public event EventHandler<EventArgs> RemainingTimeChanged;
		public event EventHandler<EventArgs> RideRequestArrived;
		public event EventHandler<EventArgs> RideRequestTimeout;
		public event EventHandler<EventArgs> RideRequestCanceled;
		public event EventHandler<EventArgs> RideAcceptedEvent;

		public DriverHomeViewModel ()
		{
			App.Instance.DriverMode.DirectionsReady += DirectionsReady;
	
			// No handler can be attached inside the constructor, so this only sets the field.
			RemainingTime = 0;
			soundPlayer = Locator.Current.GetService<ISoundPlayer>();
			soundPlayer.SetSound("beep1.wav");

			AcceptRideCommand = ReactiveCommand.Create<object>(AcceptRide);

			FindNearestDriversCommand = ReactiveCommand.Create<object>(FindNearestDrivers);
			FindNearestDriversCommand.ThrownExceptions.Subscribe(ex => Logger.Error("ReactiveUI Error on FindNearestDrivers: {0}", ex, ex.Message));

			// Without a current direction, _arrivalTime keeps its Default helper and ArrivalTime
			// reads as an empty string.
			if (App.Instance.DriverMode.CurrentDirection != null)
			{
				Observable.Never<string>()
					.ToProperty(this, x => x.ArrivalTime, out _arrivalTime, "ETA: " + App.FixETA(App.Instance.DriverMode.CurrentDirection.ArrivalTime.DurationInt).ToString ());
			}
		}

		public int RemainingTime
		{
			get { return _remainingTime;}
			// Raises RemainingTimeChanged on every assignment, even an unchanged value; timer
			// ticks assign it on a thread-pool thread, so handlers run there too.
			set { 
				_remainingTime = value;
				if (RemainingTimeChanged != null)
					RemainingTimeChanged (this, null);
			}
		}

		public string ArrivalTime 
		{
			get { return _arrivalTime.Value; }
		}

		#region EventMethods

		private void FindNearestDrivers (object sender)
		{
			var location = App.Instance.GPS.LastLocation;

			Logger.Info ("[Driver Mode] Searching nearest drivers for {0}, {1}", location.Latitude, location.Longitude);
			var service = new API.Driver ();
			// The location is encoded as a 12-character geohash; on success the list is stored
			// before NearestDriversEvent fires, so handlers read it from NearestDrivers.
			service.Nearest (Geohash.Encode(location.Latitude, location.Longitude, 12), (s) => {
				Logger.Info ("[Driver Mode] Nearest drivers success");
				NearestDrivers = s;

				if (NearestDriversEvent != null)
					NearestDriversEvent (null, null);

				Logger.Info ("[Driver Mode] Nearest drivers sent to home controller");

			}, (e) => Logger.Error ("[Driver Mode] Nearest drivers error: {0} {1}", e, e.statusCode, e.errorMessage.ToString ()));

		}

		/// <summary>
		/// The constructor already added DirectionsReady, so it is removed before it is added
		/// again; UnsubscribeEvents then removes the only one.
		/// </summary>
		public void SubscribeEvents ()
		{
			//Subscribe to new ride requests
			App.Instance.DriverMode.NewRideRequestArrived += NewRideRequestArrived;

			App.Instance.DriverMode.RideCanceled += RequestCanceled;
			App.Instance.DriverMode.DirectionsReady -= DirectionsReady;
			App.Instance.DriverMode.DirectionsReady += DirectionsReady;

		}

		public void UnsubscribeEvents ()
		{
			App.Instance.DriverMode.NewRideRequestArrived -= NewRideRequestArrived;
			App.Instance.DriverMode.RideCanceled -= RequestCanceled;
			App.Instance.DriverMode.DirectionsReady -= DirectionsReady;
		}

		void DirectionsReady (object sender, DirectionsEventArgs e)
		{
			// Each call builds a new helper and replaces _arrivalTime through the
			// out parameter; the text shown is the initial value given here.
			Observable.Never<string>()
					.ToProperty(this, x => x.ArrivalTime, out _arrivalTime, string.Format("ETA: {0} minutes", App.FixETA(e.ArrivalTime.DurationInt).ToString()));
		}

		void RequestCanceled(object sender, EventArgs e)
		{
			// StopTimer also raises RideRequestTimeout, so a cancel fires that event before
			// RideRequestCanceled.
			StopTimer ();
			soundPlayer.Stop ();

			if (RideRequestCanceled != null)
				RideRequestCanceled (this, null);

			RideOffer = null;
			App.Instance.DriverMode.CurrentOffer = null;
		}

		private void AcceptRide(object sender)
		{
			var service = new API.Ride ();
			HUDControls.Instance.Show ("Please wait...");

			// A cancel or timeout can clear RideOffer before the reply arrives; the server has
			// accepted this offer, so success puts it back.
			var offer = RideOffer;
			service.AcceptRideOffer (offer.RideHash, s => {
				RideOffer = App.Instance.DriverMode.CurrentOffer = offer;
				// Decode yields latitude at index 0 and longitude at index 1, which is why the
				// JSON below swaps them into its keys.
				var location = Geohash.Decode(RideOffer.OfferLocation);

				App.Instance.Adjust.TrackEvent ("ADJUST_EVENT_TOKEN", new Dictionary<string, string> {
			{ "app_version", AppSettings.AppVersionIdentifier },
			{ "device_type", AppSettings.DeviceModel },
			{ "shop_country", "AU" },
			{ "driver_id", AppState.Instance.UserHash },
			{ "ride_id", RideOffer.RideHash},
			{ "location", "{\"longitude\":\"" + location[1] + "\",\"latitude\":\"" + location[0] + "\"}" }
				});
		
				HUDControls.Instance.Dismiss();

				if (RideAcceptedEvent != null)
					RideAcceptedEvent (this, null);

				App.Instance.SendGAEvent("Conversion", "DriverAcceptedRequest");
			}, e => {

				HUDControls.Instance.Dismiss ();
				Logger.Error ("Error accepting the ride: {0}", e.exception, e.APIError);
				HUDControls.Instance.ShowAlertWithButton ("Sorry!", "Sorry, this ride has already been accepted", "OK");

				if (RideRequestCanceled != null)
					RideRequestCanceled (this, null);

				RideOffer = null;
				App.Instance.DriverMode.CurrentOffer = null;
			});

			// This runs as soon as the request is sent, before any reply, so RideRequestTimeout
			// fires on every accept attempt.
			StopTimer ();
			soundPlayer.Stop ();
		}

		void NewRideRequestArrived (object sender, RideOfferEventArgs e)
		{
			RideOffer = e.RideOffer;

			// Shows this placeholder until DirectionsReady replaces the helper with a real ETA.
			Observable.Never<string>()
				.ToProperty(this, x => x.ArrivalTime, out _arrivalTime, "calculating...");

			if (RideRequestArrived != null)
				RideRequestArrived (this, null);

			StartTimer ();
		}

		/// <summary>
		/// Trace from StartTimer: the tick at 0 s lowers 31 to 30, and the tick at 29 s reaches 1.
		/// The tick at 30 s sees 1, clears the offer and stops, leaving RemainingTime at 1. Every
		/// other tick calls Play(1), adds Play(2) once the value is 10 or less, and adds Play(6)
		/// instead at 5 or less.
		/// </summary>
		private void RideAcceptTimerElapsed(Object state)
		{
			if (RemainingTime == 1)
			{
				App.Instance.DriverMode.CurrentOffer = null;
				RideOffer = null;
				StopTimer();
			} else {
				RemainingTime -= 1;
				soundPlayer.Play (1);

				if (RemainingTime <= 5)
				{
					soundPlayer.Play (6);
				} else if (RemainingTime <= 10 ) {
					soundPlayer.Play (2);
				}
			}
		}

		#endregion

		#region Timer Methods

		private void StartTimer()
		{
			// Starts at 31 because the timer's due time is 0, so the first tick fires at once and
			// shows 30.
			RemainingTime = 31;
			RideAcceptTimer = new System.Threading.Timer(new System.Threading.TimerCallback (RideAcceptTimerElapsed), null, 0, 1000);
		}

		private void StopTimer()
		{
			// Every stop path goes through here, so ending the countdown for any reason also
			// raises RideRequestTimeout.
			RideAcceptTimer.Dispose ();

			if (RideRequestTimeout != null)
				RideRequestTimeout (this, null);
		}

		#endregion
	}
}
