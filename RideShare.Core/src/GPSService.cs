/*
 * Wraps a GPS provider taken from the Splat service locator, logging each start, stop and accuracy
 * request before passing it on. Location events from the provider update the cached last location
 * and are then raised again to this class's own subscribers. When the provider reports that
 * location services are off, an alert is shown, and its button asks the provider to start updates
 * again.
 */
using LanreLix.Core;
using System;
using Splat;
using System.Reactive.Linq;

namespace RideShare.Core
{

    public class GPSService
    {
        private IGPSProvider _provider;
        /// <summary>
        /// Starts at (0, 0), so LastLocation is never null before the first provider update
        /// arrives.
        /// </summary>
        private Location _lastLocation = new Location(0, 0);
        public event EventHandler<LocationUpdatedEventArgs> ELocationUpdated;

        public GPSService()
        {
            // An IGPSProvider must be registered with Locator before construction, or the next
            // line throws.
            _provider = Locator.Current.GetService <IGPSProvider>();
            _provider.ELocationServicesDisabled+= LocationServiceDisabled;
            _provider.ELocationUpdated += LocationUpdated;
        }
        public Location LastLocation
        {
            get 
            {
                return _lastLocation;
            }
        }

        public void StartLocationUpdates()
        {
            LanreLixSDK.Logger.Info("Starting location updates");
             _provider.StartLocationUpdates();
        }

        public void StopLocationUpdates()
        {
            LanreLixSDK.Logger.Info("Stoping location updates");
            _provider.StopLocationUpdates();
        }

        public void SetAccuracyLevel(GPSAccuracyLevel level)
        {
            LanreLixSDK.Logger.Info("GPS Accuracy level set to {0}",level);
            _provider.SetAccuracyLevel(level);
        }

        public void LocationUpdated(object sender, LocationUpdatedEventArgs e)
        {
            _lastLocation = e.Location;
         
            // Guards against raising the event when it has no subscribers.
            if (ELocationUpdated != null)
            {
                ELocationUpdated(this, e);
            }
        }

        public void LocationServiceDisabled(object sender, EventArgs e)
        {
            // The alert's button calls CheckLocationServiceStatus, which restarts provider
            // updates.
            HUDControls.Instance.ShowAlertWithButton("Location not available", "We need to access your location to be able to match you with a driver.\n\nPlease go to Settings/Privacy and activate your Location services.", "OK", CheckLocationServiceStatus);
        }

        public void CheckLocationServiceStatus()
        {

            _provider.StartLocationUpdates();
          
        }
    }
}
