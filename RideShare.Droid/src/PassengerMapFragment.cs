/*
 * Runs the passenger home screen: a map showing the passenger's position, nearby drivers and the
 * request-ride and driver-information panels, driven by a HomeViewModel. OnCreateView builds
 * views, bindings and timers, and OnStart/OnStop attach and detach view-model events, timer
 * handlers and a GPS provider. Each camera change writes the map centre into the view model and
 * triggers geocoding and a nearest-driver search. Public ride-progress methods hop to the UI
 * thread to swap panels, markers and map gestures. Whether a ride is in progress is judged by
 * IsInRide from RideShareApplication fields and App.Instance.CurrentRide.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Gms.Common;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Support.V4.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using LanreLix.Core;
using ReactiveUI;
using RideShare.Core;
using RideShare.Core.Models;
using RideShare.Droid.Activities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace RideShare.Droid
{
	/// <summary>
	/// Implements IOnCameraChangeListener so InitializeMap can register the fragment itself as the
	/// map's camera listener.
	/// </summary>
	public class PassengerMapFragment: BaseFragment<HomeViewModel>, GoogleMap.IOnCameraChangeListener
	{
		/// <summary>
		/// Shared with the view model, and read back here for the driver's position
		/// (AutoRefreshETA) and the ride status (CreatePassengerAndDriverMarker).
		/// </summary>
		private RideInProgressDelegate rideInProgressDelegate;

		public PassengerMapFragment ()
		{
			RideShareApplication.CurrentPassengerMap = this;
			// The delegate is created first because the HomeViewModel constructor takes it.
			rideInProgressDelegate = new RideInProgressDelegate (this);
			ViewModel = new HomeViewModel(rideInProgressDelegate);
		}

		protected override string ScreenName
		{
			get { return "HOME"; }
		}

		#region Azienda Views

		private MapView mapView;
		private View locationPinImage;
		private View requestRideLayout;
		private View myLocationImage;
		private TextView etaStatusText;
		private TextView addressText;
		private Button requestRideButton;
		private View driverInformationLayout;
		private ImageView driverProfileImage;
		private TextView driverNameText;
		private Button driverCancelRide;
		private Button driverCallDriver;
		private ImageView driverCarImage;
		private TextView driverStatusText;
		private RatingBar driverRating;
		private View waitDriverLayout;
		private Button cancelRequestRideButton;
		#endregion

		private GoogleMap map;
		private DroidGPSProvider droidGPSProvider;
		/// <summary>
		/// Last GPS fix or address chosen in AddressResolutionActivity; stays null until one
		/// arrives, and MoveToLocation() does nothing until then.
		/// </summary>
		private LatLng locationPin;
		/// <summary>
		/// Null until UpdateDriverPosition runs, so LoadDriverInformation can only draw markers
		/// once a driver position has arrived.
		/// </summary>
		private LatLng lastDriverCoord;
		private LatLng pickupPoint;

		/// <summary>
		/// Set by OnActivityResult; while true, GPS fixes no longer move the camera.
		/// </summary>
		private bool isFromAddressResolution;
		/// <summary>
		/// Mirrors the markers on the map; every map.Clear call in this class is paired with
		/// clearing this list.
		/// </summary>
		private List<Marker> currentMarkers;
		private Timer autoRefreshTimer;
		private Timer etaTimer;
		private const int mapZoom = 14;

		private void AssignViews (View view)
		{
			mapView = view.FindViewById<MapView> (Resource.Id.map);
			locationPinImage = view.FindViewById (Resource.Id.location_pin_image);
			requestRideLayout = view.FindViewById (Resource.Id.request_ride_layout);
			FixBackgroundRepeat (requestRideLayout);

			etaStatusText = view.FindViewById<TextView> (Resource.Id.etaStatusLabel);
			addressText = view.FindViewById<TextView> (Resource.Id.address_text);
			addressText.Selected = true;

			requestRideButton = view.FindViewById<Button> (Resource.Id.requestRideButton);
			myLocationImage = view.FindViewById (Resource.Id.my_location_imageView);

			// Driver Information Section
			driverInformationLayout = view.FindViewById (Resource.Id.driver_information_layout);
			driverStatusText = view.FindViewById<TextView> (Resource.Id.driver_status_label);
			driverNameText = view.FindViewById<TextView> (Resource.Id.driver_name);
			driverProfileImage = view.FindViewById<ImageView> (Resource.Id.driver_profile_image);
			driverCarImage = view.FindViewById<ImageView> (Resource.Id.driver_carphoto);
			driverCancelRide = view.FindViewById<Button> (Resource.Id.driver_cancelRideButton);
			driverCallDriver = view.FindViewById<Button> (Resource.Id.driver_call_button);
			driverRating = view.FindViewById<RatingBar>(Resource.Id.driver_rating);
			// Setting rating bar color to yellow
			var stars = (LayerDrawable)driverRating.ProgressDrawable;
			// Layer 2 of a RatingBar's LayerDrawable is the progress layer, so only the filled
			// stars are tinted.
			stars.GetDrawable (2).SetColorFilter(Color.Yellow, PorterDuff.Mode.SrcAtop);

			waitDriverLayout = view.FindViewById (Resource.Id.wait_driver_layout);
			cancelRequestRideButton = view.FindViewById<Button> (Resource.Id.cancelRequestRideButton);
			// Set Fonts
			var montserratFont = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, "fonts/Montserrat-Regular.ttf");
			addressText.SetTypeface (montserratFont, TypefaceStyle.Normal);
			etaStatusText.SetTypeface (montserratFont, TypefaceStyle.Bold);
			cancelRequestRideButton.SetTypeface (montserratFont, TypefaceStyle.Bold);
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			RideShareApplication.CurrentPassengerMap = this;
			RideShareApplication.currentActivity = this.Activity;

			// make sure that HUD will be dismissed by the end of the activity
			HUDControls.Instance.Dismiss ();
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate (Resource.Layout.fragment_passenger_map, container, false);
			// Runs before InitializeMap, which needs mapView assigned.
			AssignViews (view);

			InitializeMap (savedInstanceState);

			// set bindings
			myLocationImage.Click += (sender, e) => MoveToLocation ();
			requestRideButton.Click += (sender, e) => {
				waitDriverLayout.Visibility = ViewStates.Visible;
				requestRideLayout.Visibility = ViewStates.Gone;
				// ReactiveUI's Execute returns an observable that only runs the command once
				// subscribed, hence Subscribe here and elsewhere; the panels switch at once while
				// the request runs on a pool thread.
				ThreadPool.QueueUserWorkItem(s => this.ViewModel.RequestRideCommand.Execute(null).Subscribe());
			};
			cancelRequestRideButton.Click += (sender, e) => ThreadPool.QueueUserWorkItem (s => this.ViewModel.CancelRideRequestCommand.Execute (null).Subscribe ());
			driverCancelRide.Click += (sender, e) => ThreadPool.QueueUserWorkItem (s => this.ViewModel.CancelRideCommand.Execute (null).Subscribe ());
			driverCallDriver.Click += CallDriver;

			addressText.Click += AddressTextOnClickListener;
			// One-way bindings: view-model property changes update these text views, so code here
			// sets ViewModel properties rather than the views.
			this.OneWayBind (ViewModel, vm => vm.AddressLabel, v => v.addressText.Text);
			this.OneWayBind (ViewModel, vm => vm.StatusLabel, v => v.etaStatusText.Text);
			this.OneWayBind (ViewModel, vm => vm.ETA, v => v.driverStatusText.Text);
			this.OneWayBind (ViewModel, vm => vm.DriverName, v => v.driverNameText.Text);

			currentMarkers = new List<Marker> ();

			// Elapsed handlers are attached in OnStart and detached in OnStop, so ticks while
			// stopped do nothing; the timers keep running meanwhile, until the view is destroyed.
			autoRefreshTimer = new Timer ();
			// Intervals in milliseconds: nearby drivers every 10 s, driver ETA every 40 s.
			autoRefreshTimer.Interval = 10000;
			autoRefreshTimer.Enabled = true;
				
			etaTimer = new Timer ();
			etaTimer.Interval = 40000;
			etaTimer.Enabled = true;

			return view;
		}

		public override void OnStart ()
		{
			base.OnStart ();

			// InitializeMap leaves map null when the Maps view has none; the setup below is then
			// skipped, so the timers never get their Elapsed handlers and GPS updates never start.
			if (map == null) {
				HUDControls.Instance.ShowAlertWithButton ("Google Play Services", "Please Install Google Play Services.", "OK", null);
				HUDControls.Instance.Show ("Install Google Play Services", -1, HUDMaskType.Black);
				return;
			}

			// configure the map
			map.Clear ();
			map.MyLocationEnabled = true;
			// Enables the options menu with the driver-mode item; LoadDriverInformation turns it
			// off during a ride.
			this.SetHasOptionsMenu(true);
			autoRefreshTimer.Elapsed += AutoRefreshNearestDrivers;
			etaTimer.Elapsed += AutoRefreshETA;
			ViewModel.ShowRequestStatus += HandleShowRequestStatus;
			ViewModel.NearestDriversEvent += UpdateNearestDrivers;
			// A fresh provider each start; HandleELocationUpdated stops it after its first fix.
			droidGPSProvider = new DroidGPSProvider();
			droidGPSProvider.SetAccuracyLevel(GPSAccuracyLevel.Medium);

			droidGPSProvider.StartLocationUpdates();
			droidGPSProvider.ELocationUpdated += HandleELocationUpdated;
		}

		public override void OnResume ()
		{
			base.OnResume ();
			// MapView needs its host's lifecycle calls forwarded, as here and in OnPause and
			// OnDestroy.
			mapView.OnResume ();
			if (IsInRide ())
			{
				requestRideLayout.Visibility = ViewStates.Gone;
				// Replays the stored driver information through the delegate to rebuild the driver
				// panel after returning to the screen mid-ride.
				rideInProgressDelegate.DriverInformationReceived (RideShareApplication.driverInformation);
			}
			else
			{
				MoveToLocation ();
			}
		}

		public override void OnPause ()
		{
			base.OnPause ();
			mapView.OnPause ();
		}

		public override void OnStop ()
		{
			base.OnStop ();
			ViewModel.ShowRequestStatus -= HandleShowRequestStatus;
			ViewModel.NearestDriversEvent -= UpdateNearestDrivers;

			autoRefreshTimer.Elapsed -= AutoRefreshNearestDrivers;
			etaTimer.Elapsed -= AutoRefreshETA;

			// When map is null OnStart returned before creating droidGPSProvider, so the provider
			// is only touched here when a map exists.
			if (map != null) {
				LanreLixSDK.Logger.Debug ("Stopped observing my location");
				map.MyLocationEnabled = false;
				// OnStart makes a new provider, so this one stops for good.
				droidGPSProvider.StopLocationUpdates ();
				droidGPSProvider.ELocationUpdated -= HandleELocationUpdated;
			}
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			// OnCreateView makes new timers, so these stop for good.
			autoRefreshTimer.Stop ();
			etaTimer.Stop ();
		}

		public override void OnDestroy ()
		{
			base.OnDestroy ();
			mapView.OnDestroy ();
		}

		/// <summary>
		/// Receives the address picked in AddressResolutionActivity (started with request code 1,
		/// which is not checked). Missing coordinates default to 0. The result is written into the
		/// existing CurrentLocation array in place, and the camera is not moved.
		/// </summary>
		public override void OnActivityResult (int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
		{
			if (resultCode == Result.Ok)
			{
				isFromAddressResolution = true;

				string address = data.GetStringExtra (AddressResolutionActivity.SearchTermExtra);
				this.locationPin = new LatLng (data.GetDoubleExtra (AddressResolutionActivity.LatitudeExtra, 0), data.GetDoubleExtra (AddressResolutionActivity.LongitudeExtra, 0));
				ViewModel.CurrentLocation[0] = this.locationPin.Latitude;
				ViewModel.CurrentLocation[1] = this.locationPin.Longitude;
				ViewModel.AddressLabel = address;
			}
		}

		public override void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater)
		{
			inflater.Inflate (Resource.Menu.menu_main, menu);
			base.OnCreateOptionsMenu (menu, inflater);
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			switch (item.ItemId) {
			case Resource.Id.option_claim_driver:
				(this.Activity as DrawerActivity).TurnOnDriverMode ();
				return true;
			default:
				return false;
			}
		}

		public void OnCameraChange (CameraPosition position)
		{
			// Reads the target from map.CameraPosition rather than the position argument.
			// Programmatic moves from MoveToLocation also trigger this, so each one geocodes and
			// searches for drivers again.
			var target = map.CameraPosition.Target;
			this.ViewModel.CurrentLocation = new double[] { target.Latitude, target.Longitude };
			this.ViewModel.GeocodeLocationCommand.Execute (null).Subscribe ();
			this.ViewModel.FindNearestDriversCommand.Execute (null).Subscribe ();
		}

		private void InitializeMap (Bundle savedInstanceState)
		{
			// MapView.OnCreate must run before Map is read; if it is still null the listener is
			// never set and OnStart shows the Play Services prompt.
			mapView.OnCreate (savedInstanceState);
			map = mapView.Map;
			if (map == null) {
				return;
			}

			map.UiSettings.MyLocationButtonEnabled = false;
			map.MyLocationEnabled = true;

			try {
				// Need to call MapsInitializer before doing any CameraUpdateFactory calls
				MapsInitializer.Initialize (this.Activity);
			} catch (GooglePlayServicesNotAvailableException) {
				HUDControls.Instance.ShowAlertWithButton ("Google Play Services", "We could not load the map because Google Play Services is not Installed, please install it from the Play Store.", "OK", null);
			}
			// Reached even when MapsInitializer throws, since the catch only shows an alert.
			map.SetOnCameraChangeListener (this);
		}

		private void AutoRefreshNearestDrivers (object sender, ElapsedEventArgs e)
		{
			// Elapsed fires on a timer thread; the command is queued to the thread pool.
			ThreadPool.QueueUserWorkItem (o => ViewModel.RefreshNearestDriversCommand.Execute (null).Subscribe ());
		}

		private void AddressTextOnClickListener (object sender, EventArgs e)
		{
			var intent = new Intent (Activity, typeof(AddressResolutionActivity));
			// Before the first location there is no position to search around.
			if (ViewModel.CurrentLocation != null) {
				intent.PutExtra (AddressResolutionActivity.LatitudeExtra, ViewModel.CurrentLocation [0]);
				intent.PutExtra (AddressResolutionActivity.LongitudeExtra, ViewModel.CurrentLocation [1]);
			}
			if (ViewModel.GeocodedAddress != null)
				intent.PutExtra (AddressResolutionActivity.SearchTermExtra, ViewModel.GeocodedAddress.formatted_address);
			StartActivityForResult (intent, 1);
		}

		/// <summary>
		/// One-shot handler: the first fix centres the camera at zoom 14 unless an address was
		/// chosen or a ride is in progress, then updates stop and the handler detaches. Moving the
		/// camera then fires OnCameraChange, which geocodes the new centre.
		/// </summary>
		private void HandleELocationUpdated (object sender, LocationUpdatedEventArgs updateArguments)
		{
			if (!isFromAddressResolution && !IsInRide ())
			{
				var newLocation = new LatLng (updateArguments.Location.Latitude, updateArguments.Location.Longitude);
				locationPin = newLocation;
				this.MoveToLocation (newLocation, mapZoom);
			}
			droidGPSProvider.StopLocationUpdates ();
			droidGPSProvider.ELocationUpdated -= HandleELocationUpdated;
		}

		/// <summary>
		/// Shows the driver panel once a driver is assigned. Setting restoreState lets IsInRide
		/// become true, so OnResume restores this panel. Then on the UI thread: GPS accuracy goes
		/// to High, the drawer and menu are disabled, the ETA is computed immediately, the
		/// nearest-driver timer stops and map gestures are locked.
		/// </summary>
		public void LoadDriverInformation(object sender, DriverInformationEventArgs e)
		{
			RideShareApplication.restoreState = true;
			this.Activity.RunOnUiThread (() =>
				{
					droidGPSProvider.SetAccuracyLevel(GPSAccuracyLevel.High);
					(this.Activity as DrawerActivity).SetDrawerEnabled(false);
					this.SetHasOptionsMenu(false);
					waitDriverLayout.Visibility = ViewStates.Gone;
					driverInformationLayout.Visibility = ViewStates.Visible;
					myLocationImage.Visibility = ViewStates.Gone;
					AutoRefreshETA (this, null);
					autoRefreshTimer.Enabled = false;
					ViewModel.DriverName = e.Data.DriverName;
					ViewModel.DriverPhone = e.Data.DriverPhone;
					SetMapInteractionsEnabled(false);
					var imageLoader = new DroidImageLoader ();
					driverRating.Rating = e.Data.DriverRating;

					// Load images
					if (!String.IsNullOrEmpty (e.Data.DriverPhoto))  //Load profile image
						ThreadPool.QueueUserWorkItem (o => imageLoader.GetImageBitmapCircleFromUrl (e.Data.DriverPhoto, driverProfileImage));
					if (!String.IsNullOrEmpty (e.Data.CarPhoto))  //Load car image
						ThreadPool.QueueUserWorkItem (o => imageLoader.GetImageBitmapFromUrl (e.Data.CarPhoto, driverCarImage));

					if (lastDriverCoord != null)
					{
						pickupPoint = GetPickupLocation ();
						CreatePassengerAndDriverMarker();
					}

					ViewModel.StatusLabel = "Calculating time to arrival...";
				});
		}

		/// <summary>
		/// Called every 40 s by etaTimer and directly with a null argument. The driver position is
		/// copied on the calling thread, and the command runs on the UI thread.
		/// </summary>
		private void AutoRefreshETA (object sender, ElapsedEventArgs e)
		{
			ViewModel.DriverPosition = rideInProgressDelegate.DriverPosition;
			this.Activity.RunOnUiThread (() => this.ViewModel.CalculateDriverArrivalCommand.Execute (null).Subscribe ());
		}

		private void CallDriver (object sender, EventArgs e)
		{
			// Keeps IsInRide true so returning from the phone call restores the ride view in
			// OnResume.
			RideShareApplication.restoreState = true;

			Android.Net.Uri number = Android.Net.Uri.Parse ("tel:" + ViewModel.DriverPhone);
			// ActionCall places the call directly instead of opening the dialer.
			var dialIntent = new Intent (Intent.ActionCall);
			dialIntent.SetData (number);
			this.StartActivity (dialIntent);
		}

		private void HandleShowRequestStatus (bool show)
		{
			this.Activity.RunOnUiThread (() => 
				{
					// show true locks map gestures while a request is pending; false unlocks them
					// and brings back the request panel.
					SetMapInteractionsEnabled(!show);
					if(!show)
					{
						waitDriverLayout.Visibility = ViewStates.Gone;
						requestRideLayout.Visibility = ViewStates.Visible;
					}
				});
		}

		private void UpdateNearestDrivers (object sender, EventArgs ea)
		{
			// During a ride this would wipe the driver and passenger markers, so it returns early.
			if (IsInRide ())
				return;
			this.Activity.RunOnUiThread (() =>
			{
				if (map == null) {
					return;
				}

				// Clear removes every marker, including any ride markers; MyLocationEnabled is set
				// again with it.
				map.Clear ();
				map.MyLocationEnabled = true;
				currentMarkers.Clear ();

				if (ViewModel.NearestDrivers == null) {
					return;
				}

				ViewModel.NearestDrivers.ForEach (d => {
					// Driver positions are geohashes; the decoded array gives latitude at index 0
					// and longitude at index 1.
					var coordinates = Geohash.Decode (d.Position);
					var driverMarker = CreateMarker (new LatLng (coordinates [0], coordinates [1]), Resource.Drawable.ic_pin_car, string.Empty);
					currentMarkers.Add (driverMarker);
				});
			});
		}

		private bool IsInRide()
		{
			// All three must hold. Within this class restoreState is set true by
			// LoadDriverInformation and CallDriver and false by RideStarted and StartDonation.
			return RideShareApplication.driverInformation != null && RideShareApplication.restoreState && App.Instance.CurrentRide != null;
		}

		/// <summary>
		/// Animates to locationPin at the fixed zoom of 14.
		/// </summary>
		private void MoveToLocation ()
		{
			if (locationPin == null) {
				return;
			}

			var builder = new LatLngBounds.Builder ();
			builder.Include (this.locationPin);
			var cu = CameraUpdateFactory.NewLatLngZoom (this.locationPin, mapZoom);
			if (map != null) map.AnimateCamera (cu);
		}

		/// <summary>
		/// Jumps without animation to the given position and zoom.
		/// </summary>
		private void MoveToLocation (LatLng position, int zoom)
		{
			var builder = CameraPosition.InvokeBuilder ();
			builder.Target (position);
			builder.Zoom (zoom);
			var cameraPosition = builder.Build ();
			var cameraUpdate = CameraUpdateFactory.NewCameraPosition (cameraPosition);
			if (map != null) map.MoveCamera (cameraUpdate);
		}

		private void FixBackgroundRepeat (View view)
		{
			var bg = view.Background;
			// Only BitmapDrawable backgrounds are changed, tiled in both directions; other
			// backgrounds are left as they are.
			if (bg != null) {
				if (bg is BitmapDrawable) {
					BitmapDrawable bmp = (BitmapDrawable)bg;
					bmp.Mutate (); // make sure that we aren't sharing state anymore
					bmp.SetTileModeXY (Shader.TileMode.Repeat, Shader.TileMode.Repeat);
				}
			}
		}

		/// <summary>
		/// Restores the request-ride state, removes ride markers and recentres on locationPin.
		/// </summary>
		public void RideCancelled ()
		{
			this.Activity.RunOnUiThread (() => {
				(this.Activity as DrawerActivity).SetDrawerEnabled (true);
				ReturnRequestRideView ();
				map.Clear ();
				currentMarkers.Clear ();
				MoveToLocation ();
			});
		}

		public void DriverArrived()
		{
			this.Activity.RunOnUiThread (() => {
				(this.Activity as DrawerActivity).SetDrawerEnabled(false);
				droidGPSProvider.SetAccuracyLevel(GPSAccuracyLevel.Medium);
				SetMapInteractionsEnabled(false);
				// Matches the "Riding!" label set by RideStarted.
				ViewModel.ETA = "Riding!";
			});
		}

		public void RideStarted()
		{
			this.Activity.RunOnUiThread (() => {
				// Clearing restoreState makes IsInRide false from here on.
				RideShareApplication.restoreState = false;
				(this.Activity as DrawerActivity).SetDrawerEnabled (false);
				droidGPSProvider.SetAccuracyLevel(GPSAccuracyLevel.Medium);
				SetMapInteractionsEnabled(false);

				ViewModel.ETA = "Riding!";
				// SingleOrDefault is safe since CreatePassengerAndDriverMarker clears the list
				// before adding at most one "Me" marker.
				var passengerMarker = currentMarkers.Where(m => m.Title == "Me").SingleOrDefault();
				if (passengerMarker != null) {
					passengerMarker.Remove ();
					currentMarkers.Remove (passengerMarker);
				}

				if (pickupPoint== null)
					pickupPoint = GetPickupLocation ();
				// Centres on the pickup point at the current zoom.
				MoveToLocation (pickupPoint, (int)map.CameraPosition.Zoom);
			});
		}

		public void UpdateDriverPosition(Location driverPosition,  bool shouldCalculateETA)
		{
			// Position updates with no current ride are dropped before any UI work.
			if (App.Instance.CurrentRide == null)
				return;
			
			this.Activity.RunOnUiThread (() => 
			{
				if(shouldCalculateETA) AutoRefreshETA (this, null); //update driver ETA
				// Stops the nearby-driver refresh, hides the centre pin and the blue location dot,
				// then redraws both markers from the new coordinates.
				autoRefreshTimer.Enabled = false; //stop updating available drivers
				locationPinImage.Visibility = ViewStates.Gone;
				if (map == null) return;
				map.MyLocationEnabled = false; //hide blue dot

				lastDriverCoord = new LatLng (driverPosition.Latitude, driverPosition.Longitude);
				pickupPoint = GetPickupLocation ();
				CreatePassengerAndDriverMarker ();
			});
		}

		public void StartDonation()
		{
			// Cleared before the UI-thread hop so IsInRide is already false when the queued work
			// runs.
			RideShareApplication.restoreState = false;
			this.Activity.RunOnUiThread (() => {
				LanreLixSDK.Logger.Info("Starting the donation process");
				(this.Activity as DrawerActivity).SetDrawerEnabled(true);
				ReturnRequestRideView();
				StartActivity(new Intent(Android.App.Application.Context, typeof(DonateAndRateActivity)));
			});
		}

		public void NoDriversFound()
		{
			this.Activity.RunOnUiThread (() => {
				(this.Activity as DrawerActivity).SetDrawerEnabled (true);
				// Restores the request panel and gestures, and resumes the nearby-driver refresh;
				// any open alert is dismissed before the new one is shown.
				HandleShowRequestStatus(false);
				autoRefreshTimer.Enabled = true;
				HUDControls.Instance.DismissAlert ();
				HUDControls.Instance.ShowAlertWithButton ("Error", "No driver has accepted your request, please try again", "OK", () => requestRideLayout.Visibility = ViewStates.Visible);
			});
		}

		private void SetMapInteractionsEnabled (bool enabled)
		{
			// Reads the map field directly, so it expects a map to exist.
			this.map.UiSettings.SetAllGesturesEnabled (enabled);
		}

		public void ForceGeocode()
		{
			// Only when the address label is still empty and a pin is known; CurrentLocation is
			// seeded from the pin only if unset.
			if (addressText.Text.Equals (string.Empty) && locationPin != null) {
				if (ViewModel.CurrentLocation == null)
				{
					ViewModel.CurrentLocation = new double[] { locationPin.Latitude, locationPin.Longitude };
				}

				ViewModel.GeocodeLocationCommand.Execute (null).Subscribe ();
				ViewModel.FindNearestDriversCommand.Execute (null).Subscribe ();
			}
		}

		private Marker CreateMarker (LatLng position, int drawable, string title) {
			var marker = new MarkerOptions ()
				.SetPosition (position)
				.InvokeIcon (BitmapDescriptorFactory.FromResource (drawable))
				.SetTitle (title);
			return map.AddMarker (marker);
		}

		private void CreatePassengerAndDriverMarker()
		{
			// Wipes all markers, then adds the driver marker and, unless the status is "started",
			// the passenger marker. Both lastDriverCoord and pickupPoint must be set.
			map.Clear ();
			currentMarkers.Clear ();
			currentMarkers.Add (CreateMarker(lastDriverCoord, Resource.Drawable.ic_pin_car, "Driver"));

			// When status started: passenger is being dropped and there is not need to keep his pin
			if(rideInProgressDelegate.Status != "started")
				currentMarkers.Add (CreateMarker (pickupPoint, Resource.Drawable.ic_pin_passenger, "Me"));

			var builder = new LatLngBounds.Builder();
			builder.Include (pickupPoint);
			builder.Include (lastDriverCoord);
			// Fits both points with 25 pixels of padding; even with status "started" the pickup
			// point stays inside the bounds.
			var cameraUpdate = CameraUpdateFactory.NewLatLngBounds (builder.Build (), 25);
			if (map != null) map.MoveCamera(cameraUpdate);
		}

		private LatLng GetPickupLocation()
		{
			// Reads the current ride, so callers need App.Instance.CurrentRide set.
			return new LatLng(App.Instance.CurrentRide.PickupLocation.Latitude, App.Instance.CurrentRide.PickupLocation.Longitude);
		}

		private void ReturnRequestRideView()
		{
			driverInformationLayout.Visibility = ViewStates.Gone;
			waitDriverLayout.Visibility = ViewStates.Gone;
			requestRideLayout.Visibility = ViewStates.Visible;
			myLocationImage.Visibility = ViewStates.Visible;
			locationPinImage.Visibility = ViewStates.Visible;
			SetMapInteractionsEnabled(true);
			// Re-enables the nearest-driver refresh that ride handling turned off.
			autoRefreshTimer.Enabled = true;
		}
	}
}
