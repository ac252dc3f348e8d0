using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive;
using System.Text;
using System.Threading;
using Akavache;
using Newtonsoft.Json.Linq;
using Splat;
using System.Reactive.Linq;
using System.Reactive.Subjects;

using Newtonsoft.Json;
using RideShare.Core.Geocoding;
using RideShare.Core.API;
using RideShare.Core.Models;
using Rocket.Library.Common;
using Rocket.Library.Pubnub;
using LanreLix.Core;

/*
 * DRIVERMODE LOGIC
 * 
 * This class contains the logic to be used on driver mode:
 * 
 * - DriverMode instantiation retrieves any saved rides from the HDD;
 * - EnterDriverMode logs the driver in the API and starts to send his location on UDP;
 * - Once pubnub connects, if UnfinishedRide is not null, the app restores that ride as the current offer and redirects to the RideAccepted page;
 * - Session management happens through the usage of HTTP heartbeats, confirming that the driver is on the app and reception is OK:
 *   -- An HTTP heartbeat sent every 20s that coincides with the UDP location update.
 * - New incoming ride offers will be triggerd through the NewRideRequestArrived event;
 * - DirectionsReady event is triggered after a new offer arrives and directions are calculated;
 * - Once a ride is canceled, the RideCanceled event is triggered and the app goes back to Idle
 */

namespace RideShare.Core
{
    public class DriverMode
    {
        #region - Instance Variables -

        private API.Driver DriverAPI = new API.Driver();
        private API.Ride RideAPI = new API.Ride();
        private bool _isActive;

        private IUDPClient UDPClient;
        private IPubnub Pubnub;

        public event EventHandler<RideOfferEventArgs> NewRideRequestArrived;
        public event EventHandler<DirectionsEventArgs> DirectionsReady;
        public event EventHandler<EventArgs> RideCanceled;

        public AreaInfoJsonEntity UnfinishedRide;
        public DirectionsEventArgs CurrentDirection;
        public RideOffer CurrentOffer;
        private List<TrackingRideJsonEntity> RidesList;
        private int SaveToDiskThrottle;

        private Timer UDPKeepAliver; // Sends the UDP position and the HTTP heartbeat every 20 seconds
        private int totalHeartBeatErrors;
        private bool PubnubIsConnected;
        #endregion
        
        #region - Driver Mode Instantiation -

        public DriverMode()
        {
            LanreLixSDK.Logger.Info("Instantiating the Driver Mode service");

            _isActive = false;

            UDPClient = Locator.Current.GetService<IUDPClient>();

            FetchRidesList();
        }

        //Simple way for the value to be determined by other classes without the possibility of them changing it
        public bool IsActive { get { return _isActive; } }

        #endregion

        #region - Driver Mode Control -

        /* ENTER DRIVER MODE
         * 
         * Once on driver mode, sends the HTTP request to logs in the driver and start a new session. Once the driver is logged, it proceeds to UDP and Pubnub connection.
         * 
         * Required Variables: None
         * 
         * Extra Requirements: 
         * - AppState with valid UserToken, UserChannelHash;
         * - AppSettings with valid UDPServerIP, UDPServerPort, PubnubSubscribeKey;
         * - RideAPI with valid API_URL;
         * - Timers with timer instances.
         * - GPS with GPS updates process running
         */
        public void EnterDriverMode(Action successCallback, Action<RESTError> errorCallback)
        {
            DriverAPI.DriverLogin(delegate(DriverLoginJsonEntity s)
            {
                LanreLixSDK.Logger.Info("Driver logged in successfully on the API");

                App.Instance.Adjust.TrackEvent("ADJUST_EVENT_TOKEN", new Dictionary<string, string>{
                    {"app_version", AppSettings.AppVersionIdentifier},
                    {"device_type", AppSettings.DeviceModel},
                    {"shop_country", "AU"},
                    {"customer_id", AppState.Instance.UserHash},
                    {"driver_id", AppState.Instance.UserHash}
                });

                App.Instance.GoToView("ControlIdle", "true");

                AppSettings.DriverHash = s.DriverChannelHash;
                AppSettings.DriverUdpHash = s.UdpHash;

                // A failure to resolve the UDP endpoint is logged and login still completes. The
                // GPS handler may then be left unattached, so positions go out only through the
                // keep-alive timer, if at all.
                try
                {
                    UDPClient.SetEndpoint(AppSettings.UDPServerIP, AppSettings.UDPServerPort);
                    App.Instance.GPS.ELocationUpdated += SendCurrentLocation; // Adds event handler for GPS location update;
                    LanreLixSDK.Logger.Debug("UDP server address resolved");
                }
                catch (System.Exception e)
                {
                    LanreLixSDK.Logger.Error("Failed to resolve UDP server address, app will not send driver position information", e);
                }

                // Sends one position and heartbeat right away (due time 0), so it starts only once
                // the UDP endpoint is set, then every 20000 ms.
                // The timer is only disposed in ExitDriverMode, so entering driver mode twice
                // without exiting leaves the earlier timer running.
                UDPKeepAliver = new Timer(UDPKeepAliverCallback, null, 0, 20000);

                // Read before connecting: the connected callback clears it, maybe before the check below.
                var unfinishedRide = App.Instance.DriverMode.UnfinishedRide;
                ConnectToPubnub();
                // Set only after ConnectToPubnub is called, not once it has connected. IsActive
                // means the API login succeeded.
                _isActive = true;
                successCallback();

                // The first-time preferences view is skipped while an unfinished ride is pending,
                // so it cannot compete with the RideAccepted redirect made once Pubnub connects.
                if (unfinishedRide == null && AppState.Instance.DriverFirstTime) {
                    AppState.Instance.DriverFirstTime = false;
                    AppState.Instance.Save();
                    App.Instance.GoToView("DriverPreferences", string.Empty);
                }

                App.Instance.SendGAEvent("Conversion", "DriverLoggedIn");

            }, errorCallback);
        }

        /* SEND FIRST POSITION
         * 
         * Sends the first position of the driver on UDP before its GPS position has been updated. Thus preventing this timer to be shortened.
         * 
         * Required Variables: None
         * Extra Requirements: GPS with valid location
         */
        public void SendFirstPosition()
        {
            // Calls the timer callback directly, so it needs GPS.LastLocation to be set; a null
            // LastLocation throws here.
            UDPKeepAliverCallback(null);
        }

        // Keeps mobile carriers from closing the UDP channel, sends current position and HTTP heartbeat
        private void UDPKeepAliverCallback(object state)
        {
            LanreLixSDK.Logger.Debug("Triggered the UDPKeepAliver");

            // Send UDP position
            SendCurrentLocation("dontsave", new LocationUpdatedEventArgs(App.Instance.GPS.LastLocation.Latitude, App.Instance.GPS.LastLocation.Longitude));

            // Send HTTP Heartbeat
            DriverAPI.HeartBeat(AppSettings.DriverUdpHash, HeartBeatSuccess, HeartBeatError);
        }

        private void HeartBeatSuccess(string s)
        {
            totalHeartBeatErrors = 0;
            LanreLixSDK.Logger.Info("HTTP HeartBeat sent successfully");
        }

        // Checks for stuck drivers due to network problems
        private void HeartBeatError(RESTError error)
        {
            totalHeartBeatErrors += 1;
            LanreLixSDK.Logger.Error("Error sending HTTP HeartBeat: {0}", error.exception, error.errorMessage);

            // The counter only resets on a successful heartbeat. From the fifth consecutive
            // failure on, every further failure shows the alert again, which at 20 s intervals
            // means once per tick.
            if (totalHeartBeatErrors >= 5)
            {
                HUDControls.Instance.ShowAlertWithButton("Connectivity Error", "You seem to be having connectivity issues.\n\nPlease restart your app.\nThen re-enter driver mode.\n\nThank you!", "OK", null);
            }
        }

        /* SEND CURRENT LOCATION
         * 
         * Once the current GPS location is updated, this method decides what to do with it.
         * 
         * Locations can only be sent on the UDP channel if driver mode is active
         * Locations are only saved on the disk if a ride is currently started
         */

        public void SendCurrentLocation(object sender, LocationUpdatedEventArgs e)
        {
            // The keep-alive passes the string "dontsave" as sender, so its timer-driven samples
            // are sent but never added to the ride track. Only real GPS events, whose sender is
            // not a string, are saved. A null sender would throw on GetType.
            if(sender.GetType() != typeof(string))
            {
                SaveLocationUpdateOnDisk(e);
            }

            // DriverHash is cleared on exit, so this stops UDP sends after ExitDriverMode even if
            // a handler or timer tick still arrives.
            if (string.IsNullOrEmpty(AppSettings.DriverHash))
            {
                return;
            }

            // The payload is "<udpHash>|<geohash>" as UTF-8 bytes. The server identifies the
            // driver from the UDP hash given at login.
            string message = string.Format("{0}|{1}", AppSettings.DriverUdpHash, Geohash.Encode(e.Location.Latitude, e.Location.Longitude));

            try
            {
                UDPClient.Send(Encoding.UTF8.GetBytes(message));
                LanreLixSDK.Logger.Debug("UDP position sent: {0}, {1}", e.Location.Latitude, e.Location.Longitude);
            }
            catch (System.Exception ex) when (!(ex is System.Net.Sockets.SocketException))
            {
                // A SocketException goes to the bare catch below, with its endpoint re-resolve.
                LanreLixSDK.Logger.Error("Error sending UDP position: {0}", ex, ex.Message);
            }
            catch
            {
                LanreLixSDK.Logger.Error("Error sending UDP position (SocketException)");

                try
                {
                    UDPClient.SetEndpoint(AppSettings.UDPServerIP, AppSettings.UDPServerPort);
                } 
                catch (System.Exception ce)
                {
                    LanreLixSDK.Logger.Error("Failed to resolve UDP server address, app will not send driver position information", ce);
                }
            }
        }

        /* SAVE LOCATION UPDATE ON DISK
         * 
         * Saves the current location update on the phone to be used later.
         */

        private void SaveLocationUpdateOnDisk(LocationUpdatedEventArgs e)
        {
            // The track grows only between StartRide and EndRide, when RideStatus is "started".
            // Positions before pickup and after drop-off are not stored.
            if (CurrentOffer == null || CurrentOffer.RideStatus != "started")
            {
                // We only save position if we're riding!
                return;
            }

            // RidesList is filled asynchronously by FetchRidesList, so early updates can arrive
            // before the cache read completes.
            if (RidesList == null)
            {
                LanreLixSDK.Logger.Error("RidesList is null, can't save position");
                return;
            }

            // Retrieves the object from the list or creates a new one in memory
            TrackingRideJsonEntity r = null;
            // Single throws if two entries share a RideHash. The else branch only adds a ride
            // after this check finds none, so a duplicate would have to come from the stored list.
            if (RidesList.Where(ride => ride.RideHash == CurrentOffer.RideHash).Count() > 0)
            {
                r = RidesList.Where(ride => ride.RideHash == CurrentOffer.RideHash).Single();

                LanreLixSDK.Logger.Debug("Found the ride on RidesList");
            }
            else
            {
                r = new TrackingRideJsonEntity()
                {
                    RideHash = CurrentOffer.RideHash
                };

                RidesList.Add(r);

                LanreLixSDK.Logger.Debug("Ride not found RidesList, starting a new one ({0})", CurrentOffer.RideHash);
            }

            try
            {
                // The key is the Unix time in seconds, in Base36. If two fixes arrive within the
                // same second, Add throws on the duplicate key, and the empty catch drops the
                // second point.
                string timestamp = Base36.Encode(Convert.ToInt64(DateTime.UtcNow.ToUnixTimestamp(), CultureInfo.InvariantCulture));
                string pointLatLong = Geohash.Encode(e.Location.Latitude, e.Location.Longitude);
                r.Track.Add( timestamp, pointLatLong );
            }
            catch
            {
            }

            // Runs even when the point above was dropped, so a dropped point still advances the
            // save throttle.
            SaveRidesToDisk();
        }

        // Retrieves the saved rides from disk, creating a new list if none can be read
        private void FetchRidesList()
        {
            // The secure blob cache is used, and "DriverRides" is the one key shared with
            // SaveRidesToDisk; both must stay the same.
            Akavache
                .BlobCache
                .Secure
                .GetOrCreateObject("DriverRides", () => new List<TrackingRideJsonEntity>())
                .Subscribe(delegate(List<TrackingRideJsonEntity> x)
                {
                    RidesList = x;
                    LanreLixSDK.Logger.Info("DriverRides successfully retrieved from disk");

                    RidesList.ForEach(r => LanreLixSDK.Logger.Debug("  - Found: {0}", r.RideHash));

                }, delegate(Exception ex)
                {
                    // If it fails to retrieve the list, then it creates a new one and saves it
                    LanreLixSDK.Logger.Error("Unable to retrieve Rides List from cache, creating a new one", ex);
                    RidesList = new List<TrackingRideJsonEntity>();
                    Akavache.BlobCache.Secure.InsertObject("DriverRides", RidesList);
                
                    LanreLixSDK.Logger.Info("DriverRides saved on cache");
                });  
        }

        // Gutcheck: Simply get the position and rebuild if something goes wrong
        public FinishRideJsonEntity GetFinishRideJson(string rideHash)
        {
            // SingleOrDefault throws if the hash appears more than once, and throws on a null
            // RidesList if the cache read has not finished yet. An unknown hash returns an empty
            // track rather than null.
            TrackingRideJsonEntity ride = RidesList.Where(r => r.RideHash == rideHash).SingleOrDefault();

            if (ride == null)
            {
                ride = new TrackingRideJsonEntity();
            }

            return new FinishRideJsonEntity { Track = ride.Track };
        }

        // Save to cache after every fifth location save to avoid cache overflow
        private void SaveRidesToDisk()
        {
            // Only every fifth call writes. Calls 1-4 raise the counter from 0 to 4, and call 5
            // writes and resets it, so up to four points held only in memory are lost if the app
            // dies.
            if (SaveToDiskThrottle < 4)
            {
                SaveToDiskThrottle++;
                LanreLixSDK.Logger.Debug("Save throttle in action, skipping ({0})", SaveToDiskThrottle);
                return;
            }

            SaveToDiskThrottle = 0;

            try
            {
                // The whole list, with every stored ride, is written each time. Nothing here ever
                // removes a ride, so the write grows with each trip.
                Akavache.BlobCache.Secure.InsertObject("DriverRides", RidesList);
                LanreLixSDK.Logger.Debug("RidesList saved on cache");
            }
            catch(Exception ex)
            {
                LanreLixSDK.Logger.Error("Unable to save RidesList on cache", ex);
            }
        }

        #endregion

        #region - Session Management -

        public void StartRide()
        {
            // Throws if there is no current offer. Setting "started" is what turns on track saving
            // in SaveLocationUpdateOnDisk.
            CurrentOffer.RideStatus = "started";
        }

        public void EndRide()
        {
            CurrentOffer.RideStatus = "finished";
        }

        // Connects to pubnub on the driver channel and triggers a connected callback once connected
        private void ConnectToPubnub()
        {
            LanreLixSDK.Logger.Info("Connecting to pubnub server...");


            Pubnub = Locator.Current.GetService<IPubnub>();
            // Subscribe-only client: the publish key is empty, since the driver only listens on
            // its channel.
            Pubnub.SetKeys(string.Empty, AppSettings.PubnubSubscribeKey);

            // Clears any earlier subscribe request, so a Retry after a failure does not leave two
            // subscriptions on the driver channel.
            Pubnub.EndPendingRequests();
            Pubnub.TerminateCurrentSubscriberRequest();

            Pubnub.NetworkCheckMaxRetries = 100;

            // The channel name is the DriverChannelHash from login, so this must run after
            // AppSettings.DriverHash is set.
            Pubnub.Subscribe<string>(AppSettings.DriverHash, ParsePubnubMessage, PubnubConnectedCallback, PubnubConnectionError);
            
        }

        // Fires once pubnub connected successfully
        private void PubnubConnectedCallback(string res)
        {
            // ParsePubnubMessage sets this flag too. Once set, a 109 error only shows a toast
            // instead of escalating to the give-up dialog.
            PubnubIsConnected = true;

            LanreLixSDK.Logger.Info("Pubnub connected successfully on the driver's channel: {0}", AppSettings.DriverHash);

            if (UnfinishedRide != null)
            {
                //I need to manually fill this mumbo-jumbo because the loading view doesn't replace any reference to the json - contains 0 time inforamtion!
                CurrentOffer = new RideOffer()
                {
                    OfferAddress = UnfinishedRide.RequestAddress,
                    OfferLocation = UnfinishedRide.RequestPosition,
                    PassengerName = UnfinishedRide.PassengerName,
                    PassengerPhone = UnfinishedRide.PassengerPhone,
                    PassengerPicture = UnfinishedRide.PassengerPicture,
                    PassengerRating = (int)Math.Round(Convert.ToDouble(UnfinishedRide.PassengerRating, CultureInfo.InvariantCulture)),
                    RideHash = UnfinishedRide.RideHash,
                    RideStatus = UnfinishedRide.Status
                };

                // Cleared so that a reconnect, such as after Retry, does not restore the same ride
                // again.
                UnfinishedRide = null;
                CurrentDirection = null;
                ResolveDirections(CurrentOffer.OfferLocation);
                App.Instance.GPS.SetAccuracyLevel(GPSAccuracyLevel.High); // not sure on this
                App.Instance.GoToView("RideAccepted", string.Empty);
            }
        }

        // Error callback for pubnub callbacks
        private void PubnubConnectionError(PubnubError error)
        {
            App.Instance.SendGAEvent("NetworkPerformance", "PubnubConnectionLoss");

            // Status 123 is handled as "gave up": the driver is asked to retry or leave driver
            // mode.
            if (error.StatusCode == 123)
            {
                // Gave up.
                LanreLixSDK.Logger.Error("Pubnub gave up!", error.Message);
                HUDControls.Instance.ShowConfirm("Error", "Connection error, please check your internet access and try again.", "Cancel", "Retry", () =>
                {
                    // general fault - cancel operation we're waiting
                    App.Instance.GoToView("ExitDriverMode", string.Empty);
                }, () =>
                {
                    PubnubIsConnected = false;
                    ConnectToPubnub();
                });
            }
            else
            {
                LanreLixSDK.Logger.Error("Pubnub connection error: {0} {1}", error.StatusCode, error.Message);

                // A 109 before any connection or message is escalated by a recursive call with a
                // synthetic 123, so the driver gets the retry dialog instead of a toast.
                if (error.StatusCode == 109 && !PubnubIsConnected)
                {
                    // Internet isn't working
                    PubnubError e = new PubnubError()
                    {
                        StatusCode = 123,
                        Message = "Forced 123"
                    };

                    PubnubConnectionError(e);
                }
                else
                {
                    HUDControls.Instance.ShowToast("Connection error, please check your internet access", true);
                }
            }
        }

        #endregion

        #region - Message Parsing & Direction calculation -

        // Analyzes new pubnub messages of offered rides and canceled rides, also sends ack
        private void ParsePubnubMessage(string message)
        {
            PubnubIsConnected = true;

            LanreLixSDK.Logger.Debug("Pubnub message received: {0}", message);

            JArray pubnubArray = JArray.Parse(message);

            // The first array element holds the payload as an escaped JSON string. Unescaping \"
            // lets it parse as an object. Parse errors here are not caught inside this method.
            string messageString = pubnubArray.First().ToString().Replace("\\\"", "\"");

            JObject rideOfferJson = JObject.Parse(messageString);
            switch (rideOfferJson["status"].ToString())
            {
                case "offered":

                    LanreLixSDK.Logger.Info("New ride offer arrived: {0}", rideOfferJson["ride_hash"]);
                    // The ack is sent before the duplicate check, so the server gets an ack even
                    // for an offer that is then ignored.
                    SendOfferAck(rideOfferJson["ride_hash"].ToString());

                    // Only one offer is held at a time. CurrentOffer is cleared only by a
                    // "canceled" message, so while a ride is set any new offer is acknowledged but
                    // dropped.
                    if (this.CurrentOffer != null)
                    {
                        // Duplicated request! ignore!
                        LanreLixSDK.Logger.Error("ALERT!!!! RECEIVED DUPLICATED REQUEST!! IGNORING THE SECOND ONE!!!");
                        return;
                    }

                    CurrentOffer = RideOffer.Parse(rideOfferJson);
                    CurrentDirection = null;
                    // Resets CurrentDirection before the async lookup, so listeners never see the
                    // previous ride's directions for the new offer.
                    ResolveDirections(CurrentOffer.OfferLocation);
                    App.Instance.GPS.SetAccuracyLevel(GPSAccuracyLevel.High);

                    if (NewRideRequestArrived != null)
                    {
                        NewRideRequestArrived(this, new RideOfferEventArgs(CurrentOffer));
                    }

                    App.Instance.SendGAEvent("Conversion", "DriverReceivedRequest");

                    break;

                case "canceled":
                    LanreLixSDK.Logger.Info("Ride canceled");
                    App.Instance.GPS.SetAccuracyLevel(GPSAccuracyLevel.Medium);

                    if (RideCanceled != null)
                    {
                        // Handlers run while CurrentOffer still holds the canceled ride, so they
                        // can read it. It is cleared right after.
                        RideCanceled(this, null);
                    }

                    CurrentOffer = null;

                    RideAPI.AckLiftCanceled(
                        rideOfferJson["ride_hash"].ToString(), 
                        s => {
                            // Success
                            LanreLixSDK.Logger.Debug("CanceledAck successfully sent");
                        },
                        e => {
                            // Error
                            LanreLixSDK.Logger.Debug("Error sending CanceledAck: {0}", e.exception, e.APIError);
                        });

                    break;

                default:

                    LanreLixSDK.Logger.Error("Unknown pubnub message received: {0}\r\n{1}", rideOfferJson["status"].ToString(), message);

                    break;
            }
        }

        // Resovle directions to pickup locations
        private async void ResolveDirections(string location)
        {
            double[] pickupGeoHashDecoded = Geohash.Decode(location);

            //Synching is done on the geocoding service, no need to put the lock here!
            ArrivalTime arrivalTime = new ArrivalTime();

            try
            {
                // On any failure the method logs and returns: CurrentDirection stays null and
                // DirectionsReady is not raised.
                arrivalTime = await GeocodeService.Instance.CalculateArrivalTime(
                    new Location(App.Instance.GPS.LastLocation.Latitude, App.Instance.GPS.LastLocation.Longitude), 
                    new Location(pickupGeoHashDecoded[0], pickupGeoHashDecoded[1])
                    );
            } catch (System.Exception ex) { LanreLixSDK.Logger.Error("Error resolving directions: {0}", ex, ex.Message); return; }
            
            CurrentDirection = new DirectionsEventArgs(arrivalTime, string.Empty);

            if (DirectionsReady != null)
            {
                DirectionsReady(this, CurrentDirection );
            }
        }

        #endregion

        #region - Session Exiting -

        public void DisconnectPubnub()
        {
            // With no DriverHash there was no subscription to end, so this also skips when login
            // never completed or exit already ran.
            if (string.IsNullOrEmpty(AppSettings.DriverHash))
            {
                return;
            }

            Pubnub.Unsubscribe<string>(AppSettings.DriverHash, delegate(string res)
                {
                    // UnsubscribeCallback: Used for confirmation;
                    LanreLixSDK.Logger.Info("Successfully unsubscribed from driver channel");
                }, delegate(string s)
                {
                    // ConnectCallback: Used for status change - We don't need this callback here
                    LanreLixSDK.Logger.Debug("Connect callback on unsubscription of driver channel");
                }, delegate(string s)
                {
                    // DisconnectCallback: Used for status change - We don't need this callback here
                    LanreLixSDK.Logger.Debug("Disconnect callback on unsubscription of driver channel");
                }, delegate(PubnubError error)
                {
                    // Error: Used for connectivity errors & time outs
                    LanreLixSDK.Logger.Error("Error trying to unsubscribe from driver channel: {0}", error);
                });

            App.Instance.GPS.SetAccuracyLevel(GPSAccuracyLevel.Medium); // Out of driver mode, GPS accuracy should go back to medium;

        }

        public void ExitDriverMode()
        {
            // Logout is sent without waiting for it; local teardown goes ahead whether it succeeds
            // or fails.
            DriverAPI.DriverLogout(
                s =>
                {
                    LanreLixSDK.Logger.Info("Driver logged out successfully on the API (driverhash: {0})", AppSettings.DriverHash);
                },
                e =>
                {
                    LanreLixSDK.Logger.Error("Driver logout attempt failed (driverhash: {0})", e.exception, AppSettings.DriverHash);
                });

            DisconnectPubnub();
            // Throws if EnterDriverMode never succeeded, because the timer is only created in the
            // login callback.
            UDPKeepAliver.Dispose();

            // Cleared after unsubscribing, because DisconnectPubnub needs the hash as the channel
            // name.
            AppSettings.DriverHash = string.Empty;

            App.Instance.GPS.SetAccuracyLevel(GPSAccuracyLevel.Medium);
            // Detached only here; each successful login adds another handler, so repeated logins
            // without exiting would send each fix more than once.
            App.Instance.GPS.ELocationUpdated -= SendCurrentLocation;
            App.Instance.GoToView("ControlIdle", "false");

            _isActive = false;
        }

        private void SendOfferAck(string rideHash)
        {
            RideAPI.AckOfferReceived(
                rideHash,
                s => 
                {
                    // Success
                    LanreLixSDK.Logger.Debug("OfferAck successfully sent ({0})", s);
                },
                e =>
                {
                    // Fail
                    LanreLixSDK.Logger.Debug("Error sending OfferAck: {0}", e.exception, e.APIError);
                });
        }

        #endregion
    }
}
