/*
 * Drives the driver's screen for an accepted ride: a map with driver and passenger markers,
 * passenger details, and buttons that move the ride through arrived, started, ended or canceled.
 * OnCreateView finds the views, sets up the map and markers, and shows the panels for the ride's
 * current status. The ride comes from RideOffer when it is set, or else from
 * App.Instance.DriverMode.UnfinishedRide. OnStart starts GPS updates and binds view model
 * properties and events, and OnStop undoes both. Button taps run view model commands on the thread
 * pool, and the events they raise switch panels on the UI thread.
 */
using System;
using System.Threading;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using ReactiveUI;
using RideShare.Core;
using RideShare.Core.Models;
using RideShare.Droid.Activities;
using Rocket.Library.Common;

namespace RideShare.Droid
{
    public class RideAcceptedMapFragment : BaseFragment<RideAcceptedViewModel>
    {
        MapView mapView;

        GoogleMap map;
        
        /// <summary>
        /// Seeded from the last known GPS fix when the fragment is constructed, and moved with each
        /// location update, so the camera bounds follow the driver.
        /// </summary>
        LatLng driverLocation = new LatLng(App.Instance.GPS.LastLocation.Latitude, App.Instance.GPS.LastLocation.Longitude);
        bool userLocationUpdated = false;

        View view;

        Marker driverMarker;

        Marker passengerMarker;

        /// <summary>
        /// Decoded from the ride's geohash in InitializeRide, and used with driverLocation as the
        /// two corners of the camera bounds on every location update.
        /// </summary>
        LatLng passengerLocation;
        Polyline currentRoute;

        /// <summary>
        /// The last Location object handled. It is compared by reference, so a repeat delivery of
        /// the same object is skipped, but a new object with the same coordinates is still handled.
        /// </summary>
        Location lastLocation;
        /// <summary>
        /// Set by RideEnded. If this instance is resumed again later, for example by going back
        /// from the rating screen, OnResume pops the back stack at once.
        /// </summary>
        bool shouldDismiss;

        private View passengerInformationView;
        private View callAndNavigateView;
        private Button callButton;
        private Button navigateButton;
        private View callView;
        private Button callButtonBig;
        private Activity activity;
        private View iHaveArrivedView;
        private Button iHaveArrivedButton;
        private View passengerIsInView;
        private Button passengerIsInButton;
        private View rideIsOverView;
        private Button rideIsOverButton;
        private View openGpsView;
        private Button btnOpenGps;
        private TextView passengerNameTextView;
        private TextView passengerAddressTextView;
        private RatingBar passengerRating;
        private ImageView passengerPicture;
        private TextView driverETATextView;

        /// <summary>
        /// Set by the CANCEL action before the cancel command is queued, so RideCanceled can tell a
        /// driver cancel from a passenger cancel.
        /// </summary>
        private bool rideCancelledByDriver = false;
        private DroidImageLoader droidImageLoader;
        private DroidGPSProvider gpsProvider;
        /// <summary>
        /// Holds the OneWayBind subscriptions made in BindViewModel. OnStop clears it, which
        /// disposes them, so the next OnStart does not stack a second set of bindings.
        /// </summary>
        private System.Reactive.Disposables.CompositeDisposable bindings = new System.Reactive.Disposables.CompositeDisposable();

        /// <summary>
        /// Each instance creates its own view model. Field initializers run before this body, so
        /// driverLocation is already read from the last GPS fix here.
        /// </summary>
        public RideAcceptedMapFragment() : base()
        {
            ViewModel = new RideAcceptedViewModel();
            droidImageLoader = new DroidImageLoader();
        }

        protected override string ScreenName { get {return "Ride Accepted";} }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // When the flag is not set, RideOffer stays null and the rest of the fragment falls
            // back to the unfinished ride.
            if (RideShareApplication.isRideOffer) {
                ViewModel.RideOffer = RideShareApplication.staticRideOffer;
            }
            // Enables OnCreateOptionsMenu, which adds the CANCEL action. It stays until the
            // passenger-is-in button turns it off.
            SetHasOptionsMenu(true);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The host is cast to DrawerActivity. The drawer and the up arrow are turned off so
            // the driver stays on this screen during the ride.
            DrawerActivity drawer = (DrawerActivity) RideShareApplication.currentActivity;
            drawer.SetDrawerEnabled (false);
            drawer.ActionBar.SetDisplayHomeAsUpEnabled (false);

            view = inflater.Inflate(Resource.Layout.ride_accepted_map_view, container, false);

            mapView = view.FindViewById<MapView>(Resource.Id.driver_map_view);

            passengerInformationView = view.FindViewById<View>(Resource.Id.fragment_passenger_info);
            callAndNavigateView = view.FindViewById<View>(Resource.Id.call_navigation_view);
            callButton = view.FindViewById<Button>(Resource.Id.button_ride_accepted_call);
            navigateButton = view.FindViewById<Button>(Resource.Id.button_ride_accepted_navigate);
            callView = view.FindViewById<View>(Resource.Id.call_view);
            callButtonBig = view.FindViewById<Button>(Resource.Id.button_ride_accepted_call_big);
            iHaveArrivedView = view.FindViewById<View>(Resource.Id.arrived_view);
            iHaveArrivedButton = view.FindViewById<Button>(Resource.Id.button_i_have_arrived);
            passengerIsInView = view.FindViewById<View>(Resource.Id.start_ride_view);
            passengerIsInButton = view.FindViewById<Button>(Resource.Id.button_passenger_is_in);
            rideIsOverView = view.FindViewById<View>(Resource.Id.end_ride_view);
            rideIsOverButton = view.FindViewById<Button>(Resource.Id.button_ride_is_over);
            openGpsView = view.FindViewById<View>(Resource.Id.gps_view);
            btnOpenGps = view.FindViewById<Button>(Resource.Id.button_open_gps);
            passengerNameTextView = view.FindViewById<TextView> (Resource.Id.passenger_name);
            passengerAddressTextView = view.FindViewById<TextView> (Resource.Id.passenger_origin);
            // A TextView only scrolls a marquee ellipsized text while it is selected, so this
            // matters only if the layout uses marquee.
            passengerAddressTextView.Selected = true;
            passengerRating = view.FindViewById<RatingBar> (Resource.Id.passenger_rating);
            // A RatingBar's progress drawable is a LayerDrawable whose layer 2 draws the filled
            // stars. SrcAtop tints that layer yellow while keeping the star shapes.
            var d = (LayerDrawable)passengerRating.ProgressDrawable;
            d.GetDrawable(2).SetColorFilter(Color.Yellow, PorterDuff.Mode.SrcAtop);
            passengerPicture = view.FindViewById<ImageView> (Resource.Id.passenger_profile_picture);
            driverETATextView = view.FindViewById<TextView>(Resource.Id.driver_eta_text);

            // MapView needs its host's lifecycle calls forwarded, starting with OnCreate here
            // before Map is read. OnResume, OnPause, OnLowMemory and OnDestroy below forward the
            // rest.
            mapView.OnCreate(savedInstanceState);

            InitializeMap();

            // Sets a baseline of visible panels. BindButtons then applies the panels for the
            // ride's status on top of it.
            ResetViews();

            // Must run after InitializeMap because it adds markers to the map field. If the map is
            // still null at this point, no markers are added.
            InitializeRide ();

            BindButtons();

            if (ViewModel.RideOffer != null) {
                droidImageLoader.GetImageBitmapFromUrl (ViewModel.RideOffer.PassengerPicture, passengerPicture);
            } else {
                droidImageLoader.GetImageBitmapFromUrl (App.Instance.DriverMode.UnfinishedRide.PassengerPicture, passengerPicture);
            }

            return view;
        }

        /// <summary>
        /// Geohash.Decode returns latitude in p[0] and longitude in p[1], matching LatLng's order.
        /// The driver gets the car icon at driverLocation and the passenger a default marker. With
        /// a null map, both markers stay null and later marker moves are skipped.
        /// </summary>
        void InitializeRide(){
            if (this.ViewModel.RideOffer != null) {
                var p = Geohash.Decode (this.ViewModel.RideOffer.OfferLocation);
                this.passengerLocation = new LatLng (p[0], p[1]);
                this.driverMarker = map?.AddMarker(new MarkerOptions().SetPosition(driverLocation).InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.ic_track_car)));
                this.passengerMarker = map?.AddMarker(new MarkerOptions ().SetPosition (this.passengerLocation));
                droidImageLoader.GetImageBitmapFromUrl (ViewModel.RideOffer.PassengerPicture, passengerPicture);

            } else {
                var p = Geohash.Decode (App.Instance.DriverMode.UnfinishedRide.RequestPosition);
                this.passengerLocation = new LatLng (p[0], p[1]);
                this.driverMarker = map?.AddMarker(new MarkerOptions().SetPosition(driverLocation).InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.ic_track_car)));
                this.passengerMarker = map?.AddMarker(new MarkerOptions ().SetPosition (this.passengerLocation));
                droidImageLoader.GetImageBitmapFromUrl (App.Instance.DriverMode.UnfinishedRide.PassengerPicture, passengerPicture);
            }
        }

        void BindViewModel()
        {
            bindings.Add(this.OneWayBind(this.ViewModel, x => x.ArrivalTime, x => x.driverETATextView.Text));
            bindings.Add(this.OneWayBind(this.ViewModel, x => x.RideOffer.PassengerName, x => x.passengerNameTextView.Text));
            bindings.Add(this.OneWayBind(this.ViewModel, x => x.RideOffer.OfferAddress, x => x.passengerAddressTextView.Text));
            bindings.Add(this.OneWayBind(this.ViewModel, x => x.PassengerRating, x => x.passengerRating.Rating));

            // Subscribed here in BindViewModel, which runs from OnStart, and removed in OnStop, so
            // ride events and bindings are only handled while the fragment is visible.
            this.ViewModel.ArrivedEvent += Arrived;
            this.ViewModel.RideStartedEvent += RideStarted;
            this.ViewModel.RideEndedEvent += RideEnded;
            this.ViewModel.RideCanceledEvent += RideCanceled;
        }

        /// <summary>
        /// Each command runs off the UI thread. Its Execute returns an observable that runs only
        /// once subscribed. Results come back as view model events, which the handlers below move
        /// to the UI thread.
        /// </summary>
        private void BindButtons()
        {
            this.callButton.Click += HandleCallPassenger;
            this.callButtonBig.Click += HandleCallPassenger;
            this.navigateButton.Click += ShowDirections;
            this.btnOpenGps.Click += OpenGPS;
            this.iHaveArrivedButton.Click += (sender, e) => {
                ThreadPool.QueueUserWorkItem(o => ViewModel.ArrivedCommand.Execute(null).Subscribe());
            };
            this.passengerIsInButton.Click += (sender, e) => {
                // Removes the CANCEL action from the menu once the passenger is in.
                this.SetHasOptionsMenu(false);
                ThreadPool.QueueUserWorkItem(o => ViewModel.StartRideCommand.Execute(null).Subscribe());
            };
            this.rideIsOverButton.Click += (sender, e) => {
                ThreadPool.QueueUserWorkItem(o => ViewModel.EndRideCommand.Execute(null).Subscribe());
            };

            // The status comes from the unfinished ride when there is one, or else from the
            // current offer. For example, "arrived" shows the call-only and start-ride panels.
            if (App.Instance.DriverMode.UnfinishedRide == null) {
                UpdateScreenBehaviorForStatus (App.Instance.DriverMode.CurrentOffer.RideStatus);
            } else {
                UpdateScreenBehaviorForStatus (App.Instance.DriverMode.UnfinishedRide.Status);
            }
        }

        public override void OnResume ()
        {
            base.OnResume ();

            // Forwarded before the shouldDismiss check, so the map is resumed even when the
            // fragment is about to be popped.
            this.mapView.OnResume ();

            if (shouldDismiss) {
                FragmentManager.PopBackStackImmediate ();
            }
        }

        public override void OnLowMemory ()
        {
            base.OnLowMemory ();

            this.mapView.OnLowMemory ();
        }

        public override void OnPause ()
        {
            base.OnPause ();

            this.mapView.OnPause ();
        }

        public override void OnDestroy ()
        {
            base.OnDestroy ();

            this.mapView.OnDestroy ();
        }

        public override void OnStart ()
        {
            base.OnStart ();

            // InitializeMap runs again on every start and restarts the one GPS provider, which OnStop
            // stops. It is also called from OnCreateView.
            InitializeMap ();

            this.BindViewModel();
        }

        /// <summary>
        /// Removes exactly the handlers and bindings BindViewModel added. Without this, each
        /// restart would subscribe again and every ride event would be handled twice.
        /// </summary>
        public override void OnStop ()
        {
            base.OnStop ();

            this.ViewModel.ArrivedEvent -= Arrived;
            this.ViewModel.RideStartedEvent -= RideStarted;
            this.ViewModel.RideEndedEvent -= RideEnded;
            this.ViewModel.RideCanceledEvent -= RideCanceled;
            bindings.Clear();
            if (gpsProvider != null)
                gpsProvider.StopLocationUpdates ();
        }

        /// <summary>
        /// Returns early when the map is not ready yet, and then GPS updates are not started
        /// either. Gestures are off because the camera is moved only by location updates. The
        /// provider and its handler are created once, and StartLocationUpdates runs on every call.
        /// </summary>
        void InitializeMap()
        {
            map = this.mapView.Map;

            if (map == null)
                return;
            
            map.MyLocationEnabled = false;
            map.UiSettings.ScrollGesturesEnabled = false;
            map.UiSettings.ZoomGesturesEnabled = false;

            try {
                MapsInitializer.Initialize (this.Activity);
            }
            catch (Android.Gms.Common.GooglePlayServicesNotAvailableException) {
                HUDControls.Instance.ShowAlertWithButton ("Google Play Services", "We could not load the map because Google Play Services is not Installed, please install it from the Play Store.", "OK", null);
            }

            if (gpsProvider == null) {
                gpsProvider = new DroidGPSProvider ();
                gpsProvider.SetAccuracyLevel(GPSAccuracyLevel.High);
                gpsProvider.ELocationUpdated += HandleELocationUpdated;
            }
            gpsProvider.StartLocationUpdates ();
        }

        void HandleELocationUpdated (object sender, LocationUpdatedEventArgs updateArguments)
        {
            if (object.ReferenceEquals (this.lastLocation, updateArguments.Location)) {
                return;
            }

            this.lastLocation = updateArguments.Location;
            driverLocation = new LatLng (updateArguments.Location.Latitude, updateArguments.Location.Longitude);

            try {
                LatLngBounds.Builder builder = new LatLngBounds.Builder ();
                builder.Include (this.passengerLocation);
                builder.Include (driverLocation);
                // The fitted area is the view's width and its height less the arrived, passenger
                // info and call panels. For example, 1600 - 200 - 300 - 150 = 950 px tall, and
                // both points must fit inside it with 100 px padding on each side.
                var cameraUpdate = CameraUpdateFactory.NewLatLngBounds (builder.Build (), this.View.Width, view.Height - iHaveArrivedView.Height - passengerInformationView.Height - callView.Height, 100);
                if (map != null) {
                    map.MoveCamera (cameraUpdate);
                }

                userLocationUpdated = true;

                // The marker follows live GPS updates, as the bounds above do.
                if (driverMarker != null) {
                    driverMarker.Position = new LatLng (updateArguments.Location.Latitude, updateArguments.Location.Longitude);
                }
            }
            catch (Exception e) {
                LanreLix.Core.LanreLixSDK.Logger.Error ("Error moving map", e);
                map.MoveCamera (CameraUpdateFactory.NewLatLng (new LatLng(updateArguments.Location.Latitude, updateArguments.Location.Longitude)));
            }
        }

        /// <summary>
        /// Runs on the UI thread because the map's camera must be moved there. The zoom is a
        /// whole-number map zoom level.
        /// </summary>
        void MoveMap(LatLng position, int zoom) {

            this.Activity.RunOnUiThread (() => {
                var camerabuilder = CameraPosition.InvokeBuilder ();
                camerabuilder.Target(position);
                camerabuilder.Zoom(zoom);
                var cameraPosition = camerabuilder.Build ();
                CameraUpdate cameraUpdate = CameraUpdateFactory.NewCameraPosition(cameraPosition);
                if (map != null) {
                    map.MoveCamera(cameraUpdate);
                }
            });
        }

        /// <summary>
        /// Shows the same panels as the "arrived" case in UpdateScreenBehaviorForStatus, so the two
        /// should change together.
        /// </summary>
        void Arrived(object sender, EventArgs e)
        {
            this.Activity.RunOnUiThread (() => {
                HideCallNavigate ();
                HideArrived ();
                ShowCallOnly ();
                ShowStartRide ();
            });
        }

        /// <summary>
        /// HideCallOnly makes the small call and navigate buttons visible again. ShowGPSOnly must
        /// run after it so those buttons end up hidden, leaving only the GPS and end-ride panels.
        /// </summary>
        void RideStarted(object sender, EventArgs e)
        {
            this.Activity.RunOnUiThread (() => {
                HideCallNavigate ();
                HideCallOnly ();
                HideArrived ();
                HideStartRide ();
                HidePassengerInfo ();
                ShowGPSOnly ();
                ShowEndRide ();                
            });
        }

        /// <summary>
        /// Sets shouldDismiss before clearing the back stack and showing the rating screen. The
        /// rating transaction goes on the back stack, so going back can resume this instance.
        /// </summary>
        void RideEnded(object sender, EventArgs e)
        {
            this.Activity.RunOnUiThread (() => {
                shouldDismiss = true;
                (this.Activity as DrawerActivity).ClearBackStack();
                FragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new RatePassengerFragment()).SetTransition(FragmentTransit.FragmentFade).AddToBackStack (null).Commit();
            });
        }

        /// <summary>
        /// The driver map replaces this fragment only after the driver taps OK on the alert.
        /// </summary>
        public void RideCanceled(object sender, EventArgs e)
        {
            this.Activity.RunOnUiThread (() => {
                var message = rideCancelledByDriver ? "You canceled the ride" : "Passenger has canceled the ride";
                HUDControls.Instance.ShowAlertWithButton("Ride canceled", message, "OK", () => {
                    FragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new DriverMapFragment()).Commit();
                });
            });
        }

        void HandleCallPassenger (object sender, EventArgs e)
        {
            // ActionCall dials right away and needs the CALL_PHONE permission. The number comes
            // from RideOffer, or from the unfinished ride when there is no offer.
            var uri = Android.Net.Uri.Parse("tel:" + (ViewModel.RideOffer != null ? ViewModel.RideOffer.PassengerPhone : App.Instance.DriverMode.UnfinishedRide.PassengerPhone));
            var intent = new Intent(Intent.ActionCall);
            intent.SetData(uri);
            this.StartActivity(intent);
        }

        /// <summary>
        /// Compares the status exactly. "new" and "accepted" share one panel set. Any other value,
        /// such as "ended" or null, changes nothing and leaves the earlier state, such as
        /// ResetViews', in place.
        /// </summary>
        public void UpdateScreenBehaviorForStatus(String status)
        {
            if (status == "new" || status == "accepted") {
                ShowCallNavigate ();
                ShowArrived ();
            } else if (status == "arrived") {
                HideCallNavigate ();
                HideArrived ();
                ShowCallOnly ();
                ShowStartRide ();
            } else if (status == "started") {
                HideCallNavigate ();
                HideArrived ();
                HideStartRide ();
                HidePassengerInfo ();
                ShowGPSOnly ();
                ShowEndRide ();
            }

        }

        void ShowDirections (object sender, EventArgs e)
        {
            // The address, from RideOffer or else the unfinished ride, is encoded into the query
            // part of a geo URI, which opens a maps app searching for it.
            var geoUri = "geo:0,0?q=" + Uri.EscapeDataString (ViewModel.RideOffer != null ? ViewModel.RideOffer.OfferAddress : App.Instance.DriverMode.UnfinishedRide.RequestAddress);
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(geoUri));
            this.StartActivity(intent);
        }

        /// <summary>
        /// A geo URI with no query opens a maps app at its default view. Its button is in the GPS
        /// panel shown once the ride has started.
        /// </summary>
        void OpenGPS (object sender, EventArgs e)
        {
            var geoUri = "geo:0,0";
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(geoUri));
            this.StartActivity(intent);
        }

        /// <summary>
        /// Shows passenger info and the small call and navigate buttons, but hides their container
        /// and the arrived panel until a status or event shows them.
        /// </summary>
        void ResetViews() {
            this.passengerInformationView.Visibility = ViewStates.Visible;
            this.callButton.Visibility = ViewStates.Visible;
            this.navigateButton.Visibility = ViewStates.Visible;
            this.callAndNavigateView.Visibility = ViewStates.Gone;
            this.iHaveArrivedView.Visibility = ViewStates.Gone;
        }

        void HideCallNavigate() {
            this.callAndNavigateView.Visibility = ViewStates.Gone;
        }

        void ShowCallNavigate() {
            this.callAndNavigateView.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Keeps the container hidden but makes its buttons visible again. callView is left as it
        /// is.
        /// </summary>
        void HideCallOnly() {
            this.callButton.Visibility = ViewStates.Visible;
            this.navigateButton.Visibility = ViewStates.Visible;
            this.callAndNavigateView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Swaps the small call and navigate pair for the single large call button.
        /// </summary>
        void ShowCallOnly() {
            this.callButton.Visibility = ViewStates.Gone;
            this.navigateButton.Visibility = ViewStates.Gone;
            this.callAndNavigateView.Visibility = ViewStates.Gone;
            this.callView.Visibility = ViewStates.Visible;
            this.callButtonBig.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// The button stays visible and only its parent goes, so ShowArrived has just one view to
        /// bring back.
        /// </summary>
        void HideArrived() {
            this.iHaveArrivedButton.Visibility = ViewStates.Visible;
            this.iHaveArrivedView.Visibility = ViewStates.Gone;
        }

        void ShowArrived() {
            this.iHaveArrivedButton.Visibility = ViewStates.Visible;
            this.iHaveArrivedView.Visibility = ViewStates.Visible;
        }

        void HideStartRide() {
            this.passengerIsInButton.Visibility = ViewStates.Gone;
            this.passengerIsInView.Visibility = ViewStates.Gone;
        }

        void ShowStartRide() {
            this.passengerIsInView.Visibility = ViewStates.Visible;
            this.passengerIsInButton.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// No hide counterpart is called in this fragment, because the end-ride panel stays until
        /// the ride ends and the fragment is replaced.
        /// </summary>
        void ShowEndRide() {
            this.rideIsOverView.Visibility = ViewStates.Visible;
            this.rideIsOverButton.Visibility = ViewStates.Visible;
        }

        void HidePassengerInfo() {
            this.passengerInformationView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Hides every call and navigate control, both the small pair and the large call button.
        /// </summary>
        void ShowGPSOnly() {
            this.callAndNavigateView.Visibility = ViewStates.Gone;
            this.callButton.Visibility = ViewStates.Gone;
            this.navigateButton.Visibility = ViewStates.Gone;
            this.callView.Visibility = ViewStates.Gone;
            this.callButtonBig.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Copies the application's current activity into the activity field. Any exception is
        /// swallowed and the field keeps its earlier value.
        /// </summary>
        public void SetCurrentActivity()
        {
            try 
            {
                this.activity = RideShareApplication.currentActivity;
            }
            catch(Exception){
            }
        }

        /// <summary>
        /// The root view is disposed and cleared here. OnStop, which runs earlier, stops the GPS
        /// updates whose handler reads it.
        /// </summary>
        public override void OnDestroyView ()
        {
            base.OnDestroyView ();
            view.DestroyDrawingCache ();
            view.Dispose ();
            view = null;
        }

        public override void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater)
        {
            // Item id 1 carries a custom text view as its action view. Taps are handled by that
            // view's Click, not by the menu item. ShowAsAction.Always keeps it in the action bar.
            var item = menu.Add (0, 1, 0, "CANCEL");
            item.SetActionView (CreateCancelRideItemMenu ());
            item.SetShowAsAction (ShowAsAction.Always);
            base.OnCreateOptionsMenu (menu, inflater);
        }

        View CreateCancelRideItemMenu ()
        {
            var txt = new TextView (this.Activity);
            txt.Text = "CANCEL";
            txt.SetTextColor (Color.Orange);
            txt.SetTypeface (null, TypefaceStyle.Bold);
            txt.SetPadding (0, 0, 20, 0);
            txt.Click += (sender, e) => {
                // The flag is set before the command is queued so that RideCanceled, raised
                // afterwards, picks the driver-cancel message.
                rideCancelledByDriver = true;
                ThreadPool.QueueUserWorkItem(o => ViewModel.CancelRideCommand.Execute(null).Subscribe());
            };
            return txt;
        }
    }
}
