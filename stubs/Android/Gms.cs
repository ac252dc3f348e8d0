// Stands in for the Google Play services bindings the app calls: Android.Gms.Maps (MapView, GoogleMap and its
// camera and markers), Android.Gms.Common, and the old Android.Gms.Location LocationClient API. The device's
// `pan` moves a map's camera, its `gps` delivers fixes to connected clients.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Gms.Common
{
    public class GooglePlayServicesNotAvailableException : Java.Lang.Exception { }

    public class ConnectionResult : Java.Lang.Object { }

    public interface IGooglePlayServicesClientConnectionCallbacks
    {
        void OnConnected(Bundle connectionHint);
        void OnDisconnected();
    }

    public interface IGooglePlayServicesClientOnConnectionFailedListener
    {
        void OnConnectionFailed(ConnectionResult result);
    }
}

namespace Android.Gms.Location
{
    public interface ILocationListener
    {
        void OnLocationChanged(Android.Locations.Location location);
    }

    public class LocationRequest : Java.Lang.Object
    {
        public const int PriorityHighAccuracy = 100;
        public const int PriorityBalancedPowerAccuracy = 102;
        public const int PriorityLowPower = 104;

        /// <summary>
        /// Ignores the priority and returns this unchanged, and SetInterval and SetFastestInterval
        /// below ignore their values too; the real LocationRequest stores them and they shape how
        /// often fixes arrive.
        /// </summary>
        public LocationRequest SetPriority(int priority) => this;

        public LocationRequest SetInterval(long millis) => this;

        public LocationRequest SetFastestInterval(long millis) => this;
    }

    /// <summary>Connects on the UI loop; its listeners get the device's fixes there.</summary>
    public class LocationClient : Java.Lang.Object
    {
        static readonly List<LocationClient> connected = new List<LocationClient>();
        static Android.Locations.Location last;
        readonly IGooglePlayServicesClientConnectionCallbacks callbacks;
        readonly List<ILocationListener> listeners = new List<ILocationListener>();
        volatile bool wanted;

        public LocationClient(Context context, IGooglePlayServicesClientConnectionCallbacks connectionCallbacks,
            IGooglePlayServicesClientOnConnectionFailedListener connectionFailedListener)
        {
            // The context and the failure listener are dropped, so OnConnectionFailed is never
            // called here; the real client reports a failed connection to that listener.
            callbacks = connectionCallbacks;
        }

        public bool IsConnected { get; private set; }

        public Android.Locations.Location LastLocation => last;

        public void Connect()
        {
            wanted = true;
            UiLoop.Post(() =>
            {
                if (!wanted || IsConnected)
                    return;
                IsConnected = true;
                lock (connected) connected.Add(this);
                callbacks?.OnConnected(null);
            });
        }

        public void Disconnect()
        {
            wanted = false;
            IsConnected = false;
            lock (connected) connected.Remove(this);
            lock (listeners) listeners.Clear();
        }

        public void RequestLocationUpdates(LocationRequest request, ILocationListener listener)
        {
            // The request is ignored: a listener gets every fix from Deliver, however often,
            // whatever interval or priority was asked for.
            lock (listeners) if (!listeners.Contains(listener)) listeners.Add(listener);
        }

        public void RemoveLocationUpdates(ILocationListener listener)
        {
            lock (listeners) listeners.Remove(listener);
        }

        /// <summary>A GPS fix of the device: a new Location to each listener of each connected client.</summary>
        internal static void Deliver(double latitude, double longitude)
        {
            var location = new Android.Locations.Location("fused") { Latitude = latitude, Longitude = longitude };
            last = location;
            LocationClient[] clients;
            lock (connected) clients = connected.ToArray();
            foreach (var client in clients)
            {
                ILocationListener[] targets;
                lock (client.listeners) targets = client.listeners.ToArray();
                foreach (var listener in targets)
                    UiLoop.Post(() => listener.OnLocationChanged(location));
            }
        }
    }
}

namespace Android.Gms.Maps
{
    public class MapView : ViewGroup
    {
        public MapView(Context context) : base(context) { }

        /// <summary>Set by OnCreate.</summary>
        public GoogleMap Map { get; private set; }

        public void OnCreate(Bundle savedInstanceState) { Map ??= new GoogleMap(); }
        public void OnResume() { }
        public void OnPause() { }
        public void OnDestroy() { }
        public void OnLowMemory() { }
        public void OnSaveInstanceState(Bundle outState) { }
    }

    public static class MapsInitializer
    {
        /// <summary>
        /// Does nothing here; the real MapsInitializer must run before CameraUpdateFactory or
        /// BitmapDescriptorFactory is used without a map.
        /// </summary>
        public static void Initialize(Context context) { }
    }

    public class UiSettings : Java.Lang.Object
    {
        public bool MyLocationButtonEnabled { get; set; } = true;
        public bool ScrollGesturesEnabled { get; set; } = true;
        public bool ZoomGesturesEnabled { get; set; } = true;

        /// <summary>
        /// Sets only the scroll and zoom gestures this stub has; the real call also covers tilt and
        /// rotate.
        /// </summary>
        public void SetAllGesturesEnabled(bool enabled) { ScrollGesturesEnabled = ZoomGesturesEnabled = enabled; }
    }

    /// <summary>Keeps the camera and markers; every camera move calls the camera-change listener on the UI loop.</summary>
    public class GoogleMap : Java.Lang.Object
    {
        internal readonly List<Marker> Markers = new List<Marker>();
        IOnCameraChangeListener listener;

        internal GoogleMap() { }

        public interface IOnCameraChangeListener
        {
            void OnCameraChange(CameraPosition position);
        }

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);

        public bool MyLocationEnabled { get; set; }

        public UiSettings UiSettings { get; } = new UiSettings();

        public void Clear() { lock (Markers) Markers.Clear(); }

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, options);
            lock (Markers) Markers.Add(marker);
            return marker;
        }

        public void MoveCamera(CameraUpdate update) => Move(update);

        /// <summary>
        /// Jumps at once, like MoveCamera; the real map animates the camera over time.
        /// </summary>
        public void AnimateCamera(CameraUpdate update) => Move(update);

        public void SetOnCameraChangeListener(IOnCameraChangeListener listener) { this.listener = listener; }

        internal void Move(CameraUpdate update)
        {
            var position = CameraPosition = update.Apply(CameraPosition);
            var target = listener;
            if (target != null)
                UiLoop.Post(() => target.OnCameraChange(position));
        }
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal readonly Func<CameraPosition, CameraPosition> Apply;

        internal CameraUpdate(Func<CameraPosition, CameraPosition> apply) { Apply = apply; }
    }

    /// <summary>Bounds centre the camera on the bounds and keep the zoom (nothing is measured).</summary>
    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(_ => new CameraPosition(latLng, zoom));

        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(_ => cameraPosition);

        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate(p => new CameraPosition(bounds.Center, p.Zoom));

        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int width, int height, int padding) => NewLatLngBounds(bounds, padding);

        public static CameraUpdate NewLatLng(LatLng latLng) => new CameraUpdate(p => new CameraPosition(latLng, p.Zoom));
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            // Stored as given; the real LatLng clamps latitude to -90..90 and wraps longitude into
            // -180 up to but not including 180.
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public sealed class LatLngBounds : Java.Lang.Object
    {
        internal LatLng Center;

        public sealed class Builder : Java.Lang.Object
        {
            readonly List<LatLng> points = new List<LatLng>();

            public Builder Include(LatLng point)
            {
                points.Add(point ?? throw new NullReferenceException("LatLngBounds.Builder.Include(null)"));
                return this;
            }

            public LatLngBounds Build()
            {
                if (points.Count == 0)
                    throw new Java.Lang.Exception("IllegalStateException: no included points");
                // The centre is the plain midpoint of the lowest and highest longitude, so points
                // at 170 and -170 give 0 rather than 180; the real builder takes the narrower span
                // across the 180th meridian.
                return new LatLngBounds
                {
                    Center = new LatLng((points.Min(p => p.Latitude) + points.Max(p => p.Latitude)) / 2,
                        (points.Min(p => p.Longitude) + points.Max(p => p.Longitude)) / 2),
                };
            }
        }
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        internal CameraPosition(LatLng target, float zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        public LatLng Target { get; }

        public float Zoom { get; }

        public static Builder InvokeBuilder() => new Builder();

        public sealed class Builder : Java.Lang.Object
        {
            LatLng target = new LatLng(0, 0);
            float zoom;

            public Builder Target(LatLng location) { target = location; return this; }

            public Builder Zoom(float zoom) { this.zoom = zoom; return this; }

            public CameraPosition Build() => new CameraPosition(target, zoom);
        }
    }

    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal readonly string Name;

        internal BitmapDescriptor(string name) { Name = name; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId) =>
            new BitmapDescriptor(AppPackage.Name("drawable", resourceId) ?? resourceId.ToString());
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        internal LatLng Position;
        internal string Title, Icon;

        public MarkerOptions SetPosition(LatLng latLng) { Position = latLng; return this; }

        public MarkerOptions InvokeIcon(BitmapDescriptor icon) { Icon = icon?.Name; return this; }

        public MarkerOptions SetTitle(string title) { Title = title; return this; }
    }

    public sealed class Marker : Java.Lang.Object
    {
        readonly Android.Gms.Maps.GoogleMap map;
        internal readonly string Icon;

        internal Marker(Android.Gms.Maps.GoogleMap map, MarkerOptions options)
        {
            this.map = map;
            Position = options.Position;
            Title = options.Title;
            Icon = options.Icon;
        }

        public LatLng Position { get; set; }

        public string Title { get; }

        public void Remove() { lock (map.Markers) map.Markers.Remove(this); }
    }

    public sealed class Polyline : Java.Lang.Object { }
}
