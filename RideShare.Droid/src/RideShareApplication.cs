/*
 * Sets up the app process for the Android side of RideShare: it fixes the culture, fills
 * AppSettings, starts the LanreLix SDK session, opens the encrypted Akavache cache and registers
 * library and platform services in one resolver. It then hooks App.Instance events and starts it.
 * Core events become Android navigation: starting activities, replacing the fragment in
 * content_frame, or holding a wake lock. Static fields hold the shared UI state the handlers use,
 * chiefly currentActivity and the two map fragments. Work that needs an activity is queued in
 * PendingActions and runs when currentActivity is next set, or at once if one is already set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using LanreLix.Core;
using Akavache.Sqlite3;
using Akavache;
using Android.OS;
using Android.Content.PM;
using Android.Content;
using Android.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.Runtime;
using Android.Support.V4.Widget;
using Rocket.Library.Common;
using ReactiveUI;
using Splat;
using ReactiveUI.Android;
using ReactiveUI.Mobile;
using RideShare.Core;
using RideShare.Core.Models;
using RideShare.Core.Geocoding;
using SQLite.Net.Platform.XamarinAndroid;
using Rocket.Library.Pubnub.Droid;

namespace RideShare.Droid {
	[Application (Theme="@style/RideShareDroid", Debuggable=false)]
	class RideShareApplication : Application {
		private RideOffer nextRideOffer = null;
		/// <summary>
		/// Read-once value: the getter returns the stored offer and clears it, so a second read
		/// returns null until the setter stores another offer.
		/// </summary>
		public RideOffer NextRideOffer {
			get{ var rideOffer = nextRideOffer; nextRideOffer = null; return rideOffer;}
			set{ nextRideOffer = value; }
		}
        
        public static RideOffer staticRideOffer;
        public static Boolean isRideOffer;

		public static DrawerLayout drawerRef;
		public static DriverInformationJsonEntity driverInformation;
		public static AreaInfoJsonEntity passengerInformation;

        public static bool fakeLogin = false;
		private static Activity _currentActivity;
		/// <summary>
		/// Queue of work that needs an activity. It is drained in insertion order by the
		/// currentActivity setter or by RunPendingActions, each of which clears it afterwards.
		/// </summary>
		public static List<Action> PendingActions = new List<Action>();
		public static PassengerMapFragment CurrentPassengerMap = null;
		public static DriverMapFragment CurrentDriverMap = null;

        private const string WAKE_LOCK_TAG = "RideShareApplication.WakeLockTag";
        /// <summary>
        /// Owned by the ControlIdle case of GoToViewEvent, which keeps at most one lock from this
        /// field held.
        /// </summary>
        private PowerManager.WakeLock wakeLock;

        public static Fragment currentFragment = null;
        public static FragmentManager currentTransaction = null;
        public static bool restoreState = false;

		/// <summary>
		/// Setting this runs every queued action on the setter's thread and then empties the queue,
		/// so queued work sees the new activity.
		/// </summary>
		public static Activity currentActivity {
			get{
				return _currentActivity;
			}
			set{
				_currentActivity = value;
				PendingActions.ForEach(a=>a());
				PendingActions.Clear();
			}
		}

		public RideShareApplication (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer){
		}

		public static bool IsDriver;

		public static LatLng AddressResolutionLatLng;
		public static string AddressResolution;

		public override void OnCreate(){
			base.OnCreate();
			Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

            // Builds "A-" followed by the package's VersionName.
            AppSettings.AppVersionIdentifier = string.Format("A-{0}", Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, PackageInfoFlags.MetaData).VersionName);
            AppSettings.Locale = System.Globalization.CultureInfo.CurrentCulture.ToString().Replace("-", "_");
			AppSettings.SQLiteDatabasePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "ryft.db");
			AppSettings.AkavacheDatabasePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "akavache.db");
			AppSettings.DeviceModel = Android.OS.Build.Model;
				
			LanreLixSDK.ApplicationId = "YOUR_LANRELIX_APPLICATION_ID";
			LanreLixSDK.ApplicationSecret = "YOUR_LANRELIX_APPLICATION_SECRET";
			LanreLixSDK.Init(typeof(DroidLogger), global::LanreLix.Logger.LogLevel.None);
			LanreLixSDK.Dispatcher = new SaveLogDispatcher();
			LanreLixSDK.Session.StartNewSession();
			// Uses the path assigned just above, so that assignment must stay before this line.
			BlobCache.Secure = new EncryptedBlobCache(AppSettings.AkavacheDatabasePath);
			var dependencyResolver = new ModernDependencyResolver();

			// Each library's Registrations adds its default services to the same resolver through
			// this callback. The platform registrations that follow come after them.
			new ReactiveUI.Registrations().Register((f,t) => dependencyResolver.Register(f,t));
			new ReactiveUI.Android.Registrations().Register((f,t) => dependencyResolver.Register(f,t));
            new ReactiveUI.Mobile.Registrations().Register((f, t) => dependencyResolver.Register(f, t));

			new Akavache.Registrations().Register((f, t) => dependencyResolver.Register(f, t));
			new Akavache.Mobile.Registrations().Register((f, t) => dependencyResolver.Register(f, t));
			new Akavache.Sqlite3.Registrations().Register((f, t) => dependencyResolver.Register(f, t));

			dependencyResolver.Register(()=> new SQLitePlatformAndroid(), typeof(SQLite.Net.Interop.ISQLitePlatform));
			dependencyResolver.Register(()=> new RideShare.Core.Geocoding.GoogleGeocoderAdapter.GoogleGeocoderAdapter(), typeof(IGeocoderAdapter));
            dependencyResolver.Register(() => new DroidHUDControls(), typeof(IHUDControls));
			dependencyResolver.Register(() => new DroidGPSProvider(), typeof(IGPSProvider));
			dependencyResolver.Register(() => new DroidSoundPlayer(), typeof(ISoundPlayer));
			dependencyResolver.Register(() => new DroidTimer(), typeof(IPCLTimer));
            dependencyResolver.Register(() => new UDPClient(), typeof(IUDPClient));
            dependencyResolver.Register(() => new Rocket.Library.Pubnub.Droid.Pubnub(), typeof(Rocket.Library.Pubnub.IPubnub));
            dependencyResolver.Register(() => new AdjustWrapper(), typeof(IAdjustWrapper));

			// Locator lookups resolve these services only from this point, which is why
			// App.Instance is wired up and started afterwards.
			Locator.SetLocator(dependencyResolver);

            App.Instance.UserLogged += UserLogged;
            App.Instance.LoginFailed += LoginFailed;
            App.Instance.NewUserArrived += NewUserArrived;
            App.Instance.NewUserSuccess += UserLogged; //Handler takes care of both events
            App.Instance.GoToViewEvent += GoToViewEvent;
			App.Instance.ForceDriverModeEvent += HandleForceDriverModeEvent;
			App.Instance.ForceRideInProgressEvent += HandleForceRideInProgressEvent;
			App.Instance.ForceDonationEvent += HandleForceDonation;
			// Start runs after every handler is attached, so events raised synchronously during
			// start-up reach them.
			App.Instance.Start();
		}

		/// <summary>
		/// Only the first pending donation is used. If that entry is null, the method returns
		/// without queuing anything.
		/// </summary>
		void HandleForceDonation(AreaInfoJsonEntity rideInfo){
			if (rideInfo.PendingDonations[0] == null)
				return;

			App.Instance.PendingDonation = rideInfo.PendingDonations[0];

			PendingActions.Add(()=>{
				currentActivity.StartActivity(typeof(DonateAndRateActivity));
			});

			if (currentActivity != null)
				RunPendingActions();
		}

		/// <summary>
		/// Runs the queue on the caller's thread, the same way the currentActivity setter does.
		/// </summary>
		void RunPendingActions(){
			PendingActions.ForEach(a=>a());
			PendingActions.Clear();
		}

		/// <summary>
		/// Needs a passenger map to be registered in CurrentPassengerMap. Without one, the user
		/// only gets an alert and no ride is restarted.
		/// </summary>
		void HandleForceRideInProgressEvent (AreaInfoJsonEntity rideInfo)
		{
			if(CurrentPassengerMap == null){
				HUDControls.Instance.ShowAlertWithButton("Error", "There was an error trying to recover your ride, please contact support.", "OK");
				return;
			}

            // The view model gets the recovered hash before StartRide is called with its
            // RideInProgressDelegate.
            CurrentPassengerMap.ViewModel.RequestHash = rideInfo.RideHash;
			App.Instance.StartRide(rideInfo.RideHash, AppSettings.AreaCode, rideInfo.RequestPosition, CurrentPassengerMap.ViewModel.RideInProgressDelegate, rideInfo);
        }

		void HandleForceDriverModeEvent (AreaInfoJsonEntity rideInfo)
		{
			// The drawer's own switch is turned on, so it shows driver mode and later TurnOnDriverMode
			// calls find it already on. That enters driver mode last, once the ride and the driver map
			// are there for the redirect made when PubNub connects.
			PendingActions.Add(()=>{
				App.Instance.DriverMode.UnfinishedRide = rideInfo;
				// Commit only schedules the replacement, so the new DriverMapFragment exists once
				// the UI loop has run it. The cast on the next line requires the current activity
				// to be a DrawerActivity.
				currentActivity.FragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new DriverMapFragment ()).Commit ();
				((Activities.DrawerActivity)currentActivity).TurnOnDriverMode();
			});
			if (currentActivity != null)
				RunPendingActions ();
		}

		private RideInProgressDelegate rideInProgressDelegate;

        /// <summary>
        /// Dispatches on the view name, and names not listed are ignored. Cases without
        /// RunOnUiThread touch the activity on the caller's thread.
        /// </summary>
        private void GoToViewEvent(object sender, GoToViewEventArgs e)
        {
            switch (e.View)
            {
                case "PaymentInformation":
                    // AddToBackStack lets Back return to the fragment that was replaced.
                    currentActivity.FragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new ListCardsFragment()).AddToBackStack("payment").Commit();
                    break;
                case "Home":
                    currentActivity.FragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new PassengerMapFragment()).AddToBackStack("home").Commit();
                    // Forces the queued commit to run now, so the passenger map is in place when
                    // the handler returns.
                    currentActivity.FragmentManager.ExecutePendingTransactions();
                    break;
				case "RideAccepted":
					// Raised on the PubNub thread; run on the UI loop, after the pending commit has made the driver map.
					currentActivity.RunOnUiThread(() => {
					// CurrentDriverMap is read when the lambda runs on the UI thread, not when it
					// is posted.
					var fragment = CurrentDriverMap;
					fragment.ViewModel.RideOffer = App.Instance.DriverMode.CurrentOffer;
					fragment.RideAccepted(this, null);
					});
					break;

    			case "ControlIdle":
                    // Aux "true" takes a full wake lock to keep the screen on while idle, in place
                    // of one still held. Any other value releases it.
                    if (e.Aux.Equals("true"))
                    {
                        if (wakeLock != null && wakeLock.IsHeld)
                            wakeLock.Release();
                        PowerManager powerManager = (PowerManager)GetSystemService(Context.PowerService);
                        wakeLock = powerManager.NewWakeLock(WakeLockFlags.Full, WAKE_LOCK_TAG);
                        wakeLock.Acquire();
                    }
                    else
                    {
						if (wakeLock != null && wakeLock.IsHeld)
                            wakeLock.Release();
                    }

                    break;

                case "DriverPreferences":
                    currentActivity.RunOnUiThread(() => currentActivity.FragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new PreferencesFragment()).AddToBackStack("preferences").Commit());
                    break;

                case "ExitDriverMode":
                    // Turns driver mode off through a new DrawerMenuAdapter bound to the current
                    // activity.
                    currentActivity.RunOnUiThread(() => new DrawerMenuAdapter(currentActivity).ChangeDriverMode(false));
                    break;

                // Both update kinds open the same AppSettings.AppUpdateUrl; nothing here treats
                // them differently.
                case "SoftUpdate":
                case "ForceUpdate":
                    OpenUrl(AppSettings.AppUpdateUrl);
                    break;

                case "OpenUrl":
                    OpenUrl(e.Aux);
                    break;

                case "ForceHomeGeocode":
                    // Acts only when content_frame holds a PassengerMapFragment; any other
                    // fragment, or none, leaves the case doing nothing.
                    Fragment mapFrag = currentActivity.FragmentManager.FindFragmentById(Resource.Id.content_frame);

                    if (mapFrag is PassengerMapFragment)
                    {
                        ((PassengerMapFragment)mapFrag).ForceGeocode();
                    }
                    break;
            }
        }

        void LoginFailed(object sender, System.EventArgs e)
        {
            // The wake-up call's 401 (sent by App) has logged the user out: OK opens the login pager, as the profile's logout does.
            HUDControls.Instance.ShowAlertWithButton("Oops", "Login attempt failed, check your connection and try again.", "OK", sender == null ? null : (Action)(() => {
                var intent = new Intent(currentActivity, typeof(Activities.LoginActivity));
                // ClearTask with NewTask drops the existing back stack, so the login screen
                // becomes the only activity in the task.
                intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
                currentActivity.StartActivity(intent);
            }));
        }

        void UserLogged(object sender, System.EventArgs e)
        {
            // The intent is built on the caller's thread and started on the UI thread. WakeUpCall
            // then runs straight away, without waiting for DrawerActivity to start.
            var intent = new Intent(currentActivity, typeof(Activities.DrawerActivity));
            intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            currentActivity.RunOnUiThread(() => currentActivity.StartActivity(intent));
            App.Instance.WakeUpCall();
        }

        void NewUserArrived(object sender, System.EventArgs e)
        {
            // NewUserActivity is pushed on top of the current activity without clearing the task.
            currentActivity.RunOnUiThread(() => currentActivity.StartActivity(typeof(NewUserActivity)));
        }

        void OpenUrl(string url)
        {
            // ActionView hands the parsed URI to whatever app handles it, started from the current
            // activity on the caller's thread.
            currentActivity.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
        }
  	}
}
