/*
 * Runs the driver's home map: it shows the driver's own pin, redraws nearby drivers on a
 * ten-second timer, and switches to a passenger panel when a ride request arrives. OnCreateView
 * inflates the layout, sets up the MapView and calls BindViewModel, which hooks the view model's
 * events and starts the timer; OnDestroyView unhooks them. OnStart and OnStop start and stop GPS
 * updates, which move the pin through HandleELocationUpdated. Request, timeout, cancel and accept
 * events decide which panel is visible and which markers the map holds, and most map work is
 * posted to the UI thread. Accepting a ride stores the offer in static application fields and
 * replaces this fragment with RideAcceptedMapFragment.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using Android.Gms.Common;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using System.Linq;
using System.Reactive.Linq;
using RideShare.Core;
using RideShare.Core.Models;
using LanreLix.Core;
using System.Collections.Generic;
using System.Timers;
using Timer = System.Timers.Timer;

namespace RideShare.Droid
{
	public class DriverMapFragment : BaseFragment<DriverHomeViewModel>
	{
		protected override string ScreenName { get { return  "Home Screen"; } }

		/// <summary>
		/// Tracks whether the map's my-location layer is on. OnStart resumes observing only when
		/// this is false, and OnStop stops it only when it is true, so repeated calls of either do
		/// nothing extra.
		/// </summary>
		bool isObservingMyLocation;
		MapView mapView;
		GoogleMap map;
		RideInProgressDelegate rideInProgressDelegate;
		/// <summary>
		/// A System.Timers timer raises Elapsed on a pool thread, which is why
		/// AutoRefreshNearestDrivers posts its work to the UI thread. BindViewModel sets its
		/// interval and starts it.
		/// </summary>
		Timer AutoRefreshTimer = new Timer ();
		/// <summary>
		/// The driver's own marker. Any call to map.Clear removes it from the map, so every clear
		/// in this class is followed by adding a new pin.
		/// </summary>
		Marker driverPin;
		/// <summary>
		/// Read when the fragment is constructed, so it needs GPS to already have a last known
		/// location. Location updates refresh it.
		/// </summary>
		LatLng driverLocation = new LatLng (App.Instance.GPS.LastLocation.Latitude, 
			App.Instance.GPS.LastLocation.Longitude);
		List<Marker> NearestDriversMarkers = new List<Marker> ();
		/// <summary>
		/// Set only once, from the first GPS update. SetDriverAndPassengerMarkers uses it as the
		/// driver's corner of the camera bounds.
		/// </summary>
		LatLng lastDriverCoord;
		LatLng pickupPoint;
		DroidGPSProvider droidGPSProvider;
		bool firstTime = true;
		List<Marker> currentMarkers = new List<Marker> ();
		/// <summary>
		/// Guards the one-time camera move to the first GPS fix at zoom 14.
		/// </summary>
		bool userLocationUpdated;
		bool ShouldZoomToBound;

		View acceptRideLayout;
		View passengerInfoLayout;
		Button acceptRideButton;
		TextView passengerNameText;
		TextView passengerAddressText;
		RatingBar passengerRating;
		ImageView passengerProfileImage;
		TextView passengerArrivalTimeText;
		DroidImageLoader imUser;
		IDisposable nearestDriversSubscription;
		/// <summary>
		/// Holds the inverse of the flag passed to ToggleMapObservers.
		/// </summary>
		bool ignoringMapIdle {
			get;
			set;
		}

		public DriverMapFragment()
		{
			// Created here so it exists before OnCreateView binds to it.
			ViewModel = new DriverHomeViewModel();

		}
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			(Activity as Activities.DrawerActivity).SetDrawerEnabled(true);
			var view = inflater.Inflate(Resource.Layout.ActivityDriverHome, container, false);
			this.mapView = view.FindViewById<MapView> (Resource.Id.driverHomeMapView);
			passengerInfoLayout = view.FindViewById<View> (Resource.Id.passengerInfoLayout);
		
			acceptRideLayout = view.FindViewById<View> (Resource.Id.acceptRideLayout);
			this.acceptRideButton = view.FindViewById<Button> (Resource.Id.acceptRideBtn);
			this.passengerNameText = view.FindViewById<TextView> (Resource.Id.acceptRideFirstname);
			this.passengerAddressText = view.FindViewById<TextView> (Resource.Id.passengerAddressText);
			this.passengerAddressText.Selected = true;
			this.passengerRating = view.FindViewById<RatingBar> (Resource.Id.passengerRatingBar);
			this.passengerProfileImage = view.FindViewById<ImageView> (Resource.Id.HomeProfPicture);
			this.passengerArrivalTimeText = view.FindViewById<TextView> (Resource.Id.arrivalTimeText);

			// Registered before the title is set, because the title is set through this static
			// field.
			RideShareApplication.currentActivity = Activity;
			RideShareApplication.currentActivity.ActionBar.Title = "DRIVER MODE";

			RideShareApplication.CurrentDriverMap = this;

			// Must run before BindViewModel and HidePassengerInformation, which read this.map.
			InitializeMap(savedInstanceState);


			BindViewModel ();
			// The screen starts with the passenger and accept panels hidden and map gestures
			// enabled.
			HidePassengerInformation (this);
			HUDControls.Instance.Dismiss ();
			return view;
		}

		/// <summary>
		/// MapView needs the fragment's lifecycle calls passed on to it; OnLowMemory, OnPause,
		/// OnDestroy and OnSaveInstanceState below do the same.
		/// </summary>
		public override void OnResume ()
		{
			base.OnResume ();
			mapView.OnResume ();
		}

		public override void OnLowMemory()
		{
			base.OnLowMemory ();
			mapView.OnLowMemory ();
		}

		public override void OnPause ()
		{
			base.OnPause ();
			mapView.OnPause ();
		}

		public override void OnDestroy ()
		{
			base.OnDestroy ();
			mapView.OnDestroy ();
		}

		public override void OnStart ()
		{			
			base.OnStart ();

			// Adds a pin on every start. The block below replaces it when location observing
			// resumes.
			if (map != null)
				driverPin = map.AddMarker(new MarkerOptions()
					.SetPosition(driverLocation)
					.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.ic_launcher)));   
		
			// A new provider is made on each start. OnStop stops it and removes the handler, so
			// each start and stop pair uses one provider.
			droidGPSProvider = new DroidGPSProvider ();
			droidGPSProvider.SetAccuracyLevel (GPSAccuracyLevel.Low);
			droidGPSProvider.StartLocationUpdates ();
			droidGPSProvider.ELocationUpdated += HandleELocationUpdated;

			if (map != null)
				map.MyLocationEnabled = true;

			// resume observing our location again if we had stopped observing it
			if (this.map != null && !isObservingMyLocation)
			{
				LanreLixSDK.Logger.Debug("Started observing my location");


				this.map.MyLocationEnabled = true;
				isObservingMyLocation = firstTime = true;
				// Reads the last GPS fix again, so the camera and the pin use a current position
				// and not the one from construction.
				driverLocation = new LatLng (App.Instance.GPS.LastLocation.Latitude, 
					App.Instance.GPS.LastLocation.Longitude);
				// Keeps the current zoom but casts it to int, so a zoom of 14.7 becomes 14.
				MoveMap (driverLocation, (int)map.CameraPosition.Zoom);

				driverPin.Remove ();
				driverPin = map.AddMarker(new MarkerOptions()
					.SetPosition(driverLocation)
					.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.ic_launcher)));  

			}
		}

		public override void OnStop ()
		{
			base.OnStop ();
			// Removing the handler means a stopped fragment gets no location callbacks.
			droidGPSProvider.StopLocationUpdates ();
			droidGPSProvider.ELocationUpdated -= HandleELocationUpdated;


			// stop observing our location if we're in the background
			if (this.map != null && isObservingMyLocation)
			{
				LanreLixSDK.Logger.Debug("Stopped observing my location");
				this.map.MyLocationEnabled = false;
				isObservingMyLocation = false;

			}
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			// Event handlers and the refresh timer are released with the view, as OnCreateView
			// sets them up again.
			ViewModel.UnsubscribeEvents ();
			ViewModel.RideRequestArrived -= ShowDriverView;
			ViewModel.RideRequestTimeout -= HideDriverView;
			ViewModel.RideAcceptedEvent -= RideAccepted;
			ViewModel.RideRequestCanceled -= RideCanceled;
			AutoRefreshTimer.Elapsed -= AutoRefreshNearestDrivers;
			AutoRefreshTimer.Enabled = false;
			// Disposing the subscription stops marker redraws once the view is gone.
			nearestDriversSubscription.Dispose ();
		}

		/// <summary>
		/// On the first update it centres the camera at zoom 14 and records lastDriverCoord. Every
		/// update then stores driverLocation and moves the existing pin without redrawing the map.
		/// </summary>
		void HandleELocationUpdated (object sender, LocationUpdatedEventArgs updateArguments)
		{
			if (!userLocationUpdated) {
				LatLng position = new LatLng (updateArguments.Location.Latitude, updateArguments.Location.Longitude);
				MoveMap (position, 14);
				userLocationUpdated = true;
				lastDriverCoord = position;
			}		

			driverLocation = new LatLng (updateArguments.Location.Latitude, updateArguments.Location.Longitude);
			if (driverPin != null) {
				driverPin.Position = new LatLng (updateArguments.Location.Latitude, updateArguments.Location.Longitude);
			}		
		}
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState (outState);
			mapView.OnSaveInstanceState (outState);
		}

		void InitializeMap(Bundle savedInstanceState)
		{
			// The MapView must get OnCreate before its Map is read.
			this.mapView.OnCreate (savedInstanceState);
			this.map = this.mapView.Map;

			if (this.map != null) {
				// The my-location layer stays off until OnStart turns it on.
				this.map.MyLocationEnabled = false;

				try {
					// Needed before BitmapDescriptorFactory icons are used. If Google Play
					// Services is missing, an alert is shown and the screen still loads.
					MapsInitializer.Initialize(Activity);
				} catch (GooglePlayServicesNotAvailableException) {
					HUDControls.Instance.ShowAlertWithButton ("Google Play Services", "We could not load the map because Google Play Services is not Installed, please install it from the Play Store.", "OK", null);
				}
			
			}
		}

		void BindViewModel()
		{
			// SET BUTTON EVENTS
			acceptRideButton.Click += (object sender, EventArgs e) => 
			{
				// The command runs on a pool thread so the click handler returns at once, and
				// Subscribe is what starts it.
				System.Threading.ThreadPool.QueueUserWorkItem (new System.Threading.WaitCallback ((o) => {
				ViewModel.AcceptRideCommand.Execute(null).Subscribe();
				}));
			};
			ViewModel.SubscribeEvents ();
			ViewModel.RideAcceptedEvent += RideAccepted;
			ViewModel.RideRequestArrived += ShowDriverView;
			ViewModel.RideRequestCanceled += RideCanceled;
			ViewModel.RideRequestTimeout += HideDriverView;
			AutoRefreshTimer.Elapsed += AutoRefreshNearestDrivers;
			// 10000 ms, so nearby drivers are requested every 10 seconds.
			AutoRefreshTimer.Interval = 10000;

			// The event is found by its name string when the subscription is made, and its
			// handlers run on the UI scheduler.
			nearestDriversSubscription = Observable.FromEventPattern (ViewModel, "NearestDriversEvent")
				.ObserveOn (RxApp.MainThreadScheduler)
				.Subscribe (x => {
					UpdateNearestDrivers(); });

			ToggleMapObservers (true);
			// Starting the timer here means the first refresh comes one interval after binding.
			AutoRefreshTimer.Enabled = true;

		}

		void ToggleMapObservers(bool active)
		{
			ignoringMapIdle = !active;
		}
		void SetMapInteractionsEnabled(bool enabled)
		{
			// Turns every gesture on or off together: scroll, zoom, tilt and rotate.
			this.map.UiSettings.SetAllGesturesEnabled(enabled);
		
		}




		void AutoRefreshNearestDrivers (object sender, ElapsedEventArgs e)
		{
			Activity.RunOnUiThread(
				()=>{
				// No nearby-driver request is made while the driver has a current offer, so the
				// passenger view is not redrawn.
				if(App.Instance.DriverMode.CurrentOffer == null)
					ViewModel.FindNearestDriversCommand.Execute(null).Subscribe();
			});
		
		}

		void HandleShowRequestStatus (bool show)
		{
			// Map gestures are locked while the status is shown.
			SetMapInteractionsEnabled(!show);
		}

		void UpdateNearestDrivers ()
		{
			// While an offer is pending it returns, so a redraw cannot remove the passenger
			// marker.
			if (ViewModel.RideOffer != null) {
				return;
			}
			Activity.RunOnUiThread(
				()=>{
				
					if (this.map == null) return;

					try
					{
						// Clears everything, re-adds the driver pin, then adds one marker per
						// nearby driver.
						map.Clear();
						currentMarkers.Clear();
						driverPin = map.AddMarker(new MarkerOptions()
							.SetPosition(driverLocation)
							.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.ic_launcher)));  	
						ViewModel.NearestDrivers.ForEach(d =>
							{
								// Decodes the driver's geohash position into an array, with
								// latitude at index 0 and longitude at index 1.
								var coordinates = Geohash.Decode(d.Position);
								this.map.AddMarker(new MarkerOptions().SetPosition(
									new LatLng(coordinates[0], coordinates[1]))
									.InvokeIcon(BitmapDescriptorFactory.FromResource (Resource.Drawable.ic_launcher)));
							});
					}
					catch(Exception e)
					{
						// Errors are logged and not rethrown, so one bad position stops the rest
						// of this redraw but not later ones.
						LanreLixSDK.Logger.Error ("Error on NearestDrivers: {0}", e, e.Message);
					}
				});
		}
		/// <summary>
		/// The my-location layer and the drawer are turned off, the map shows only the driver and
		/// passenger pins, and both panels become visible. It also subscribes to the countdown,
		/// which HideDriverView and RideAccepted unsubscribe from.
		/// </summary>
		void ShowDriverView(object sender, EventArgs e)
		{
			Activity.RunOnUiThread(
				()=>{
					this.map.MyLocationEnabled = false;
					(Activity as Activities.DrawerActivity).SetDrawerEnabled(false);
				
					SetDriverAndPassengerMarkers ();
					UpdatePassengerInformation ();

					passengerInfoLayout.Visibility = ViewStates.Visible;
					acceptRideLayout.Visibility = ViewStates.Visible;
					ViewModel.RemainingTimeChanged += RemainingTimeChanged;
				});
		}
		void UpdatePassengerInformation()
		{
			
			passengerNameText.Text = ViewModel.RideOffer.PassengerName;
			passengerAddressText.Text = ViewModel.RideOffer.OfferAddress;
			// The offer's rating is halved for the bar, so 9 shows as 4.5 stars.
			passengerRating.Rating = ViewModel.RideOffer.PassengerRating/2f;
			if (ViewModel.RideOffer.PassengerPicture != null) {
				LanreLixSDK.Logger.Info ("PASSENGER PICTURE LOADING....");
				imUser = new DroidImageLoader ();

				// The picture is fetched on a pool thread, and the loader is handed the ImageView
				// to fill.
				System.Threading.ThreadPool.QueueUserWorkItem (new System.Threading.WaitCallback ((o) => {
					imUser.GetImageBitmapCircleFromUrl(ViewModel.RideOffer.PassengerPicture , passengerProfileImage);
				}));
			}
		}
		/// <summary>
		/// Reverses ShowDriverView: my-location and the drawer come back, the map keeps only the
		/// driver pin, the panels are hidden and the countdown handler is removed.
		/// </summary>
		void HideDriverView(object sender, EventArgs e)
		{

			Activity.RunOnUiThread(
				() => {
					this.map.MyLocationEnabled = true;
					(Activity as Activities.DrawerActivity).SetDrawerEnabled(true);
					currentMarkers.Clear();
					map.Clear();
					driverPin = map.AddMarker(new MarkerOptions()
						.SetPosition(driverLocation)
						.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.ic_launcher)));  	
					passengerInfoLayout.Visibility = ViewStates.Gone;
					acceptRideLayout.Visibility = ViewStates.Gone;
					ViewModel.RemainingTimeChanged -= RemainingTimeChanged;
				

				});

			
		}
		/// <summary>
		/// The visibility change runs on the calling thread, but clearing the map is posted to the
		/// UI thread.
		/// </summary>
		void HidePassengerInformation(object sender)
		{		
			SetMapInteractionsEnabled(true);
			passengerInfoLayout.Visibility = ViewStates.Gone;
			Activity.RunOnUiThread(
				()=>{
					map.Clear();
					currentMarkers.Clear();
				}
			);
			HideRequestView(sender);
		

		}

		void HideRequestView(object sender)
		{
			acceptRideLayout.Visibility = ViewStates.Gone;
		}

		void SetDriverAndPassengerMarkers()
		{
			// Clears the pin and nearby drivers, so the pin added below is the only one.
			map.Clear();
			NearestDriversMarkers.Clear();
			// Decodes the offer's geohash location, with index 0 as latitude and index 1 as
			// longitude.
			double[] passengerCoordinates = Geohash.Decode(ViewModel.RideOffer.OfferLocation);
			LatLng passengerLocation = new LatLng (passengerCoordinates [0], passengerCoordinates [1]);



			driverPin = map.AddMarker(new MarkerOptions()
				.SetPosition(driverLocation)
				.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.ic_launcher)));  	
			// The passenger pin uses a different icon from the driver pin.
			map.AddMarker (new MarkerOptions ()
				.SetPosition (passengerLocation)
				.InvokeIcon (BitmapDescriptorFactory.FromResource( Resource.Drawable.ic_my_location)));

			// Fits both points on screen only when ShouldZoomToBound is set; otherwise the camera
			// stays where it is.
			if (ShouldZoomToBound)
			{
				LatLngBounds.Builder b = new LatLngBounds.Builder ();
				b.Include(passengerLocation);
				b.Include(lastDriverCoord);

				// 25 is the padding in pixels between the bounds and the map edge.
				CameraUpdate cu = CameraUpdateFactory.NewLatLngBounds(b.Build(), 25);
				if (this.map != null) {
					this.map.MoveCamera(cu);
				}
			}
		}


		void RemainingTimeChanged (object sender, EventArgs e)
		{		
			Activity.RunOnUiThread(
					()=>{
					// Shows the countdown value as the button's text.
					acceptRideButton.SetText(ViewModel.RemainingTime.ToString(), TextView.BufferType.Normal);
					passengerArrivalTimeText.Text = ViewModel.ArrivalTime;
				}
					);
			
		}


		public void RideAccepted(object sender, EventArgs e)
		{

			// Removed first so the countdown stops updating this fragment once it is replaced.
			ViewModel.RemainingTimeChanged -= RemainingTimeChanged;

			RideShareApplication.isRideOffer = true;
			// The accepted offer is passed on through static fields, not fragment arguments.
			RideShareApplication.staticRideOffer = ViewModel.RideOffer;
			// The back-stack entry "ride" lets Back return to this map.
			this.FragmentManager.BeginTransaction()
				.Replace(Resource.Id.content_frame, new RideAcceptedMapFragment())
				.SetTransition (Android.App.FragmentTransit.FragmentOpen)
				.AddToBackStack ("ride")
				.Commit();
		}
		void RideCanceled(object sender, EventArgs e)
		{
			// Marks location observing as on, so the next OnStart does not run its resume block.
			if (!isObservingMyLocation) {
				isObservingMyLocation = true;
				firstTime = true;
			}
			Activity.RunOnUiThread(
				() => {

					HideDriverView (this, null);
					LatLng position = new LatLng (App.Instance.GPS.LastLocation.Latitude, 
						App.Instance.GPS.LastLocation.Longitude);

					// Recentres on the last GPS fix at zoom 13, after HideDriverView has redrawn
					// the driver pin.
					MoveMap (position, 13);

				}

			);
		
		}



		void MoveMap(LatLng position, int zoom)
		{
			// A null position falls back to the driver's last known location.
			if (position == null) {
				position = driverLocation;
			}

			Activity.RunOnUiThread(
				() => {
					CameraPosition.Builder builder = CameraPosition.InvokeBuilder();
					builder.Target(position);
					builder.Zoom (zoom);

					CameraPosition cameraPosition = builder.Build();
					CameraUpdate cameraUpdate = CameraUpdateFactory.NewCameraPosition(cameraPosition);

					// If the map is null, the camera move is skipped.
					if (this.map != null) {
						this.map.MoveCamera(cameraUpdate);
					}
				}

			);
	
		}
	}
}
