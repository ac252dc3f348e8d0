/*
 * Adapts the Google Play Services location client to the app's IGPSProvider interface. Each public
 * method of the outer class forwards to a nested Java-bridged object, which owns the
 * LocationClient and receives its connection and location callbacks. StartLocationUpdates
 * connects, and OnConnected builds a LocationRequest from the stored accuracy level and
 * subscribes. Each fix then flows through OnLocationChanged to SendLocationEvent, which raises
 * ELocationUpdated. If GPS is off at construction while an activity is in front, or if the
 * connection fails, ELocationServicesDisabled is raised and an alert offers to open the system
 * location settings.
 */
using System;
using LanreLix.Logger;
using RideShare.Core;
using Android.Locations;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Location;
using Android.OS;
using Android.Runtime;

namespace RideShare.Droid
{
    /// <summary>
    /// Preserve stops the Xamarin linker from stripping this type, whose members are reached only
    /// through the interface and Java callbacks.
    /// </summary>
    [Preserve]
    public class DroidGPSProvider : IGPSProvider
    {
        /// <summary>
        /// Deriving from Java.Lang.Object lets this object be handed to LocationClient as its
        /// connection, failure and location listener, so every Play Services callback lands here.
        /// </summary>
        [Preserve]
        private class DroidGPSJavaProvider : Java.Lang.Object, IGooglePlayServicesClientConnectionCallbacks, IGooglePlayServicesClientOnConnectionFailedListener, Android.Gms.Location.ILocationListener
        {
            private LocationManager locMgr;
            private LocationClient locationClient;
            /// <summary>
            /// Back-reference used to raise the outer object's events, which this nested class
            /// cannot raise directly.
            /// </summary>
            private DroidGPSProvider droidGPSProvider;
            /// <summary>
            /// Before SetAccuracyLevel is called this holds the enum's default value; OnConnected
            /// reads it on every connection.
            /// </summary>
            private GPSAccuracyLevel accuracyLevel;
            private bool shouldReconnectOnDisconnect;
            private bool failed;

            public DroidGPSJavaProvider(Context context, DroidGPSProvider droidGPSProvider)
            {
                this.droidGPSProvider = droidGPSProvider;

                // The LocationManager only checks the device GPS switch at construction; the Play
                // Services client below is the one that actually delivers locations.
                this.locMgr = context.GetSystemService("location") as LocationManager;
                if (!locMgr.IsProviderEnabled(LocationManager.GpsProvider))
                {
                    OnProviderDisabled(LocationManager.GpsProvider);
                }

                // The client is created but not connected, so no updates flow until
                // StartLocationUpdates calls Connect.
                locationClient = new LocationClient(context, this, this);
            }

            public void OnProviderDisabled(String provider)
            {
                // With no foreground activity, both the event and the alert are skipped, so a
                // disabled GPS at that moment goes unreported.
                if (RideShareApplication.currentActivity == null) {
                    // return if our app is not in the foreground
                    return;
                }

                if (this.droidGPSProvider.ELocationServicesDisabled != null)
                {
                    this.droidGPSProvider.ELocationServicesDisabled(this, null);
                }

                // The alert's OK button runs OpenLocationSettings, sending the user to the system
                // screen where GPS can be turned on.
                HUDControls.Instance.ShowAlertWithButton("GPS Error",
                    "Could not enable GPS, please activate it in the Location Settings",
                    "OK",
                    OpenLocationSettings);
            }

            public void OnConnected(Bundle bundle)
            {
                LocationRequest locationRequest = new LocationRequest();
                int locationUpdateInterval, locationFastestUpdateInterval;
                int priorityAccuracy;

                // Intervals are in seconds and are multiplied by 1000 below; the fastest interval
                // is half the normal one, using integer division.
                switch(accuracyLevel)
                {
                    case GPSAccuracyLevel.High:
                        locationUpdateInterval = 1;
                        // Worked example: High gives 1/2 = 0, so the request uses a 1000 ms
                        // interval and a 0 ms fastest interval, while Medium gives 2000 and 1000
                        // ms.
                        locationFastestUpdateInterval = locationUpdateInterval/2;
                        priorityAccuracy = LocationRequest.PriorityHighAccuracy;
                        break;
                    case GPSAccuracyLevel.Medium:
                        locationUpdateInterval = 2;
                        locationFastestUpdateInterval = locationUpdateInterval/2;
                        priorityAccuracy = LocationRequest.PriorityBalancedPowerAccuracy;
                        break;
                    case GPSAccuracyLevel.Low:
                        locationUpdateInterval = 10;
                        locationFastestUpdateInterval = locationUpdateInterval/2;
                        priorityAccuracy = LocationRequest.PriorityLowPower;
                        break;
                    // Values outside the three named levels fall back to a 10000 ms interval, a
                    // 5000 ms fastest interval and balanced power.
                    default:
                        locationUpdateInterval = 10;
                        locationFastestUpdateInterval = locationUpdateInterval/2;
                        priorityAccuracy = LocationRequest.PriorityBalancedPowerAccuracy;
                        break;
                }

                locationRequest.SetPriority(priorityAccuracy);
                locationRequest.SetFastestInterval(1000 * locationFastestUpdateInterval);
                locationRequest.SetInterval(1000 * locationUpdateInterval);
                // Any earlier registration of this listener is removed before the new request is
                // made, so a reconnect replaces the old settings.
                this.locationClient.RemoveLocationUpdates(this);
                this.locationClient.RequestLocationUpdates(locationRequest, this);

                // The cached last location, when present, is sent at once, so subscribers get a
                // position before the first fresh fix.
                if (this.locationClient.LastLocation != null)
                {
                    // send a signal b/c the GPS location has not update yet
                    this.droidGPSProvider.SendLocationEvent(locationClient.LastLocation);
                }
            }

            public void OnLocationChanged(Android.Locations.Location location)
            {
                this.droidGPSProvider.SendLocationEvent(location);
            }

            public void StartLocationUpdates()
            {
                // Connect is asynchronous: the result arrives later through OnConnected or
                // OnConnectionFailed.
                locationClient.Connect();
            }

            public void StopLocationUpdates()
            {
                // Nothing happens if the client is not connected yet, so a stop issued while a
                // connection is still pending leaves that connection to finish.
                if (locationClient.IsConnected)
                {
                    this.locationClient.RemoveLocationUpdates(this);
                    this.locationClient.Disconnect();
                }
            }

            /// <summary>
            /// The new level only takes effect in OnConnected, so a live client is stopped and
            /// connected again.
            /// </summary>
            public void SetAccuracyLevel(GPSAccuracyLevel level)
            {
                accuracyLevel = level;
                if (locationClient.IsConnected)
                {
                    StopLocationUpdates();
                    // Disconnect does not call OnDisconnected, so the client is connected again
                    // here, with the new level.
                    StartLocationUpdates();
                }
            }

            public bool IsLocationServicesEnabled()
            {
                // This reports the Play Services client connection, not whether the device's GPS
                // switch is on.
                return locationClient.IsConnected;
            }

            public void OnDisconnected()
            {
                if (shouldReconnectOnDisconnect)
                {
                    StartLocationUpdates();
                    shouldReconnectOnDisconnect = false;
                }
            }

            public void OnConnectionFailed(Android.Gms.Common.ConnectionResult p0)
            {
                if (this.droidGPSProvider.ELocationServicesDisabled != null)
                {
                    this.droidGPSProvider.ELocationServicesDisabled(this, null);
                }

                HUDControls.Instance.ShowAlertWithButton("GPS Error",
                    "Could not enable GPS, please activate it in the Location Settings",
                    "OK",
                    OpenLocationSettings);
            }

            public void OpenLocationSettings()
            {
                Intent intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                // NewTask is required because the activity is started from the application context
                // rather than from an activity.
                intent.SetFlags(Android.Content.ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(intent);
            }
        }

        public event EventHandler<EventArgs> ELocationServicesDisabled;
        public event EventHandler<LocationUpdatedEventArgs> ELocationUpdated;

        /// <summary>
        /// Created in the constructor and used by every public method; Dispose releases its Java
        /// peer.
        /// </summary>
        private DroidGPSJavaProvider javaGPSProvider;

        private bool isDisposed;

        public DroidGPSProvider ()
        {
            // The application context keeps the provider independent of any single activity's
            // lifetime.
            javaGPSProvider = new DroidGPSJavaProvider(Android.App.Application.Context, this);
        }

        public void StartLocationUpdates()
        {
            javaGPSProvider.StartLocationUpdates();
        }

        public void StopLocationUpdates()
        {
            javaGPSProvider.StopLocationUpdates();
        }

        public void SetAccuracyLevel(GPSAccuracyLevel level)
        {
            javaGPSProvider.SetAccuracyLevel(level);
        }

        public bool IsLocationServicesEnabled()
        {
            return javaGPSProvider.IsLocationServicesEnabled();
        }

        public void Dispose()
        {
            // Updates are stopped first so the client is disconnected before its Java listener
            // object is released.
            StopLocationUpdates();
            javaGPSProvider.Dispose();
        }

        private void SendLocationEvent(Android.Locations.Location location)
        {
            // The timestamp is the device's local time when the event is built, not the fix's own
            // time, with its Kind set to Unspecified.
            LocationUpdatedEventArgs args = new LocationUpdatedEventArgs(location.Latitude, location.Longitude, DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified));
            if(this.ELocationUpdated != null) {
                this.ELocationUpdated(this, args);
            }
        }


    }
}
