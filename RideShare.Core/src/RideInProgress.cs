using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RideShare.Core.Models;
using RideShare.Core.API;
using RideShare.Core.Geocoding;
using Rocket.Library.Common;
using Splat;
using Akavache;
using Newtonsoft.Json.Linq;
using Rocket.Library.Pubnub;
using LanreLix.Core;

namespace RideShare.Core
{
	/// <summary>
	/// Ride in progress.
	/// </summary>
	public class RideInProgress
	{
		private HashSet<int> ReceivedMessages = new HashSet<int>();

		/// Pubnub
		private IPubnub Pubnub;

		/// <summary>
		/// Gets or sets the ride hash.
		/// </summary>
		/// <value>The ride hash.</value>
		public string RideHash { get; set; }
		
		/// <summary>
		/// Gets or sets the area code.
		/// </summary>
		/// <value>The area code.</value>
		public string AreaCode { get; set; }

		/// <summary>
		/// Gets or sets the pickup location.
		/// </summary>
		/// <value>The pickup location.</value>
		public Location PickupLocation { get; set; }

		/// <summary>
		/// Gets or sets the state.
		/// </summary>
		/// <value>The state.</value>
		public RideState State { get; set; }

		/// <summary>
		/// Gets or sets the donation.
		/// </summary>
		/// <value>The donation.</value>
		public DonationSuggestionJsonEntity Donation { get; set; }

		/// <summary>
		/// Gets or sets the information about the driver.
		/// </summary>
		/// <value>The driver information.</value>
		public DriverInformationJsonEntity DriverInformation { get; set; }

		/// <summary>
		/// The delegate object.
		/// </summary>
		private IRideInProgressDelegate RideInProgressDelegate;


		/// <summary>
		/// The RideAPI object
		/// </summary>
		private Ride RideAPI = new Ride();

		/// <summary>
		/// Initializes a new instance of the <see cref="RideShare.Core.RideInProgress"/> class.
		/// </summary>
		/// <param name="hash">Ride hash</param>
		/// <param name="area">Area code</param>
		/// <param name="pickupLocation">Pickup location</param>
		/// <param name="rideDelegate">Ride delegate.</param>
		public RideInProgress(String hash, String area, String pickupLocation, IRideInProgressDelegate rideDelegate)
		{
			this.RideHash = hash;
			this.AreaCode = area;
			this.RideInProgressDelegate = rideDelegate;
			// Every new instance starts as NewRequest until StartRide is called.
			this.State = RideState.NewRequest;

			// The first two elements of the decoded geohash become the location's coordinates.
			var decodedPickupLocation = Geohash.Decode(pickupLocation);
			this.PickupLocation = new Location(decodedPickupLocation[0], decodedPickupLocation[1]);
		}

		/// <summary>
		/// Starts a ride and connects to the Pubnub
		/// </summary>
		/// <param name="unfinishedRide">Unfinished ride.</param>
		public void StartRide(AreaInfoJsonEntity unfinishedRide = null)
		{
			this.State = RideState.WaitingPubnubConnection;

			this.Pubnub = Locator.Current.GetService<IPubnub>();
			// Only the subscribe key is set. The publish key is left empty because this class only
			// listens.
			this.Pubnub.SetKeys(string.Empty, AppSettings.PubnubSubscribeKey);

			// The channel is the user's hash, not the ride hash, so every message for this user
			// reaches this instance.
			this.Pubnub.Subscribe<string>(AppState.Instance.UserHash, (s) => {
				ParsePubnubMessage(s);
			}, (c) => {
				LanreLixSDK.Logger.Info("Connected on pubnub");
				// This state is overwritten at once below when an unfinished ride is being
				// resumed.
				this.State = RideState.WaitingDriverInformation;

				// If it's an unfinished ride
				if (unfinishedRide != null) {
					// A resumed ride skips the accepted step. Driver details are rebuilt from the
					// stored area info, and no acknowledgement is sent.
					this.State = RideState.RideInProgress;
					this.DriverInformation = new DriverInformationJsonEntity {
						CarPhoto = unfinishedRide.CarPhoto,
						DriverName = unfinishedRide.DriverName,
						DriverPhone = unfinishedRide.DriverPhone,
						DriverPhoto = unfinishedRide.DriverPhoto,
						DriverRating = unfinishedRide.DriverRating,
					};
					this.RideInProgressDelegate.DriverInformationReceived(this.DriverInformation);
					// Any status other than "started" or "arrived" shows only the driver details,
					// with no alert.
					if (unfinishedRide.Status == "started") {
						this.RideInProgressDelegate.RideStartedAlert();
					} else if (unfinishedRide.Status == "arrived") {
						this.RideInProgressDelegate.DriverArrivedAlert();
					}
				}
			}, (e) => {
				LanreLixSDK.Logger.Error("Pubnub connection failed: {0}", e);
				HUDControls.Instance.ShowToast("Connection error", true, 1000);
				App.Instance.SendGAEvent("NetworkPerformance", "PubnubConnectionLoss");
			});
		}

		/// <summary>
		/// Ends the ride with a "goodbye" message
		/// </summary>
		public async void EndRide()
		{
			// The FinishedRide guard makes repeated calls harmless. For example, a "finished"
			// message followed by an explicit EndRide unsubscribes only once.
			if (this.State == RideState.FinishedRide) {
				return;
			}
			this.State = RideState.FinishedRide;

			// Unsubscribing is started on a background task and is not awaited, so EndRide returns
			// before the channel is released.
			Task.Factory.StartNew(() => {
				this.Pubnub.Unsubscribe<string>(
					AppState.Instance.UserHash,
					(s) => {LanreLixSDK.Logger.Debug("Successfully unsubscribed from user channel");},
					(c) => {LanreLixSDK.Logger.Debug("Connect callback on unsubscription of user channel");},
					(d) => {LanreLixSDK.Logger.Debug("Disconnect callback on unsubscription of user channel");},
					(e) => {LanreLixSDK.Logger.Error("Error trying to unsubscribe from user channel: {0}", e);}
				);
			});
		}

		/// <summary>
		/// Parses the pubnub message.
		/// </summary>
		/// <param name="message">Message.</param>
		private void ParsePubnubMessage(string message) {
			// Duplicates are detected by the string hash of the raw message, so only
			// byte-identical resends are skipped, and the set keeps growing for the life of this
			// instance.
			var hashCode = message.GetHashCode();

			LanreLixSDK.Logger.Debug("Pubnub message received: {0} - {1}", message, hashCode);
			
			// The message is parsed before the duplicate check, so a malformed message throws here
			// every time it arrives, not only the first time.
			JArray jsonMessages = JArray.Parse(message);

			if (this.ReceivedMessages.Contains(hashCode)) {
				// We've already seen this message
				return;
			}
			this.ReceivedMessages.Add(hashCode);
			
			// Only the first array element is used. Escaped quotes are unescaped so the embedded
			// JSON text can be parsed as an object.
			string jsonMessage = jsonMessages.First().ToString().Replace("\\\"", "\"");
			JObject jObject = JObject.Parse(jsonMessage);
			
			// A message without a "status" key makes the indexer return null, and ToString then
			// throws.
			switch(jObject["status"].ToString()) {
			case "accepted":
				LanreLixSDK.Logger.Info("Ride accepted: {0}", jObject["driver_name"].ToString());
				
				try {
					this.DriverInformation = JsonConvert.DeserializeObject<DriverInformationJsonEntity>(jsonMessage);
					this.RideInProgressDelegate.DriverInformationReceived(DriverInformation);
				} catch (Exception e) {
					this.DriverInformation = null;
					LanreLixSDK.Logger.Error("Deserialization error on driver information\n{0}", e, message);
					HUDControls.Instance.ShowErrorWithStatus("Server error, please contact support", 1000);
				}
				
				// The acknowledgement is sent even when deserialization failed and
				// DriverInformation was reset to null.
				SendAcceptedAck(jObject["ride_hash"].ToString());
				break;
			case "arrived":
				LanreLixSDK.Logger.Info("Driver arrived");
				this.RideInProgressDelegate.DriverArrivedAlert();
				
				// Sending DriverArrivedAck to the API
				RideAPI.AckDriverArrived(jObject["ride_hash"].ToString(), (s) => {
					LanreLixSDK.Logger.Debug("DriverArrivedAck successfully sent");
				}, (e) => {
					LanreLixSDK.Logger.Debug("Error sending DriverArrivedAck: {0}", e.exception, e.APIError);
				});
				break;
			case "started":
				LanreLixSDK.Logger.Info("Driver started the ride");
				this.RideInProgressDelegate.RideStartedAlert();
				break;
			case "finished":
				LanreLixSDK.Logger.Info("Ride finished");
				
				try {
					// If deserialization fails, Donation is set to null, yet the ride still ends
					// and the delegate is still notified.
					this.Donation = JsonConvert.DeserializeObject<DonationSuggestionJsonEntity>(jsonMessage);
					
					LanreLixSDK.Logger.Info("Donation suggested: {0}", Donation.SuggestedDonation.ToString());
				} catch (Exception e) {
					this.Donation = null;
					LanreLixSDK.Logger.Error("Deserialization error on donation suggestion\n{0}", e, message);
					HUDControls.Instance.ShowErrorWithStatus("Server error, please contact support", 1000);
				}
				
				// EndRide runs before the delegate is notified, so the state is already
				// FinishedRide when the UI reacts. The unsubscribe runs on another task, so later
				// messages can still arrive.
				this.EndRide();
				this.RideInProgressDelegate.DonationSuggestionReceived();
				
				// Sending RideFinishedAck to the API
				RideAPI.AckDonationSuggestion(jObject["ride_hash"].ToString(), (s) => {
					LanreLixSDK.Logger.Debug("RideFinishedAck successfully sent");
				}, (e) => {
					LanreLixSDK.Logger.Debug("Error sending RideFinishedAck: {0}", e.exception, e.APIError);
				});
				break;
			case "driver_position":
				LanreLixSDK.Logger.Info("Driver position: {0}", jObject["geohash"].ToString());
				
				// The driver's position arrives as a geohash and is decoded the same way as the
				// pickup location.
				var decodedDriverPosition = Geohash.Decode(jObject["geohash"].ToString());
				this.RideInProgressDelegate.DriverPositionEvent(new Location(decodedDriverPosition[0], decodedDriverPosition[1]));
				break;
			case "no_drivers_found":
				LanreLixSDK.Logger.Info("No drivers found for the ride: {0}", jObject["ride_hash"].ToString());
				this.RideInProgressDelegate.NoDriversFound();
				break;
			case "canceled":
				LanreLixSDK.Logger.Info("Ride canceled by driver: {0}", jObject["ride_hash"].ToString());
				this.RideInProgressDelegate.RideCancelled();
				
				// CancelRide runs on a separate task after the delegate has been told, so this
				// handler does not wait for it.
				Task.Factory.StartNew(() => {
					App.Instance.CancelRide();
				});
				break;
			default:
				LanreLixSDK.Logger.Error("Unknown pubnub status: {0}\n{1}", jObject["status"].ToString(), message);
				break;
			}
		}

		/// <summary>
		/// Forces the accepted ride.
		/// </summary>
		/// <param name="rideHash">Ride hash</param>
		/// <param name="driverInfo">Driver info.</param>
		public void ForceAcceptedRide(String rideHash, DriverInformationJsonEntity driverInfo)
		{
			// Unlike the "accepted" message path, this does not store driverInfo in
			// DriverInformation.
			this.RideInProgressDelegate.DriverInformationReceived(driverInfo);
			SendAcceptedAck(rideHash);
		}

		/// <summary>
		/// Sends the accepted ack.
		/// </summary>
		/// <param name="rideHash">Ride hash</param>
		private void SendAcceptedAck(String rideHash) {
			// Failures are only logged. The acknowledgement is not retried.
			RideAPI.AckDriverDetails(rideHash, (s) => {
				LanreLixSDK.Logger.Debug("DriverDetailsAck successfully sent ({0})", s);
			}, (e) => {
				LanreLixSDK.Logger.Debug("Error sending DriverDetailsAck: {0}", e.exception, e.APIError);
			});
		}
	}
}
