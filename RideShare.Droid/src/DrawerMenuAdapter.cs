/*
 * Supplies the rows of the navigation drawer and runs the switch between passenger and driver
 * mode. Each row shows a name, and only the last item, whose DriverMode flag is true, shows a
 * switch, which GetView keeps in the driverMode field. Turning the switch on sets
 * RideShareApplication.IsDriver, shows a wait HUD and asks the core driver-mode service on a pool
 * thread to enter driver mode; the success and error callbacks then replace the content frame on
 * the UI thread. Turning it off exits driver mode and shows the passenger map. SetCurrentActivity
 * must run before any code that uses activity.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.App;
using Android.Content;
using Android.Views;
using ReactiveUI;
using System.Threading;
using RideShare.Core;
using RideShare.Core.Models;
using Android.Support.V4.Widget;
using Android.Graphics;

namespace RideShare.Droid
{
    public class DrawerMenuAdapter : BaseAdapter
    {
        List<Items> items;
		RideShareApplication context;
		Switch driverMode;
        Activity activity;

		public DrawerMenuAdapter(Activity context)

        {      
			// The list order is the drawer order: GetView and GetItemAtPosition index into it, so
			// positions 0 to 6 map to HOME through DRIVER MODE.
			items = new List<Items>() {
                new Items() { Name = "HOME", DriverMode=false },
                new Items() { Name = "PROFILE",  DriverMode=false },
                new Items() { Name = "PAYMENT", DriverMode=false},
                new Items() { Name = "PROMOTIONS", DriverMode=false },
                new Items() { Name = "REFER FRIENDS", DriverMode=false },
                new Items() { Name = "HELP", DriverMode=false },                
                new Items() { Name = "DRIVER MODE  ",DriverMode=true },
            };
        }

		static readonly string[] listSections = { "HOME", "PROFILE", "PAYMENT", "PROMOTIONS", "SHARE","HELP","DRIVER MODE  "};

        public override int Count
        {
            get { return items.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // The position itself is returned as the item, so callers get an index back;
            // GetItemAtPosition returns the Items entry instead.
            return position;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }  


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
			var i = items[position];

			// A recycled row is reused when one is passed in; otherwise DrawerRow is inflated
			// using the parent for layout parameters but is not attached, since the list attaches
			// it.
			var item = (convertView ?? RideShareApplication.currentActivity.LayoutInflater.Inflate(Resource.Layout.DrawerRow, parent, false)) as LinearLayout;

			// driverMode holds the switch of the DRIVER MODE row. TurnOnDriverMode and the error
			// path act on that switch.
			var rowSwitch = item.FindViewById(Resource.Id.DriverMode) as Switch;

			var nameTextView = item.FindViewById(Resource.Id.NameTextView) as TextView;
            var drawerLayout = item.FindViewById(Resource.Id.drawer_layout) as DrawerLayout;
			// A reused row already has the handler, so it is removed before it is added.
			rowSwitch.CheckedChange -= DriverModeSwitchChanged;
			rowSwitch.CheckedChange += DriverModeSwitchChanged;
			if (i.DriverMode) 
			{
				// driverMode is set only when the DRIVER MODE row has been drawn, so
				// TurnOnDriverMode and the mode callbacks depend on that row having been shown
				// first.
				driverMode = rowSwitch;
				driverMode.Visibility = ViewStates.Visible;
			}
			else
				rowSwitch.Visibility = ViewStates.Gone;

			nameTextView.SetText(i.Name, TextView.BufferType.Normal);


			return item;        
        }

		public void TurnOnDriverMode()
        {
            // Setting Checked raises CheckedChange when the value changes, which runs
            // DriverModeSwitchChanged and starts entering driver mode.
            driverMode.Checked = true;
        }

        void DriverModeSwitchChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (e.IsChecked)
            {
				ChangeDriverMode(true);
            }
            else
            {
				ChangeDriverMode(false);
            }
        }

        public Items GetItemAtPosition(int position)
        {
            return items[position];
        }

		public void ChangeDriverMode(bool onStatus)
		{
			// The flag is set before ManageDriverMode reads it, and its value decides which branch
			// runs.
			RideShareApplication.IsDriver = onStatus;
			ManageDriverMode();
		}

		void ManageDriverMode()
        {
			if (RideShareApplication.IsDriver)
			{
				// Driver mode is refused while a ride is in progress. IsDriver returns to false,
				// the switch is turned back off without raising CheckedChange, and no HUD is shown.
				if (App.Instance.CurrentRide != null)
				{
					RideShareApplication.IsDriver = false;
					driverMode.CheckedChange -= DriverModeSwitchChanged;
					driverMode.Checked = false;
					driverMode.CheckedChange += DriverModeSwitchChanged;
					return;
				}
			    // EnterDriverMode is called on a pool thread, and the two callbacks passed to it
			    // post their UI work through RunOnUiThread.
			    HUDControls.Instance.Show("Please wait...");
			    ThreadPool.QueueUserWorkItem(o =>
			                                App.Instance.DriverMode.EnterDriverMode(DriverModeSuccess, DriverModeError));

			}
			else
			{
                // activity is refreshed first because the lambda below uses it; ExitDriverMode is
                // queued on a pool thread, and the passenger map is shown without waiting for it
                // to finish.
                SetCurrentActivity();
                HUDControls.Instance.Show("Please wait...");
                ThreadPool.QueueUserWorkItem(o => App.Instance.DriverMode.ExitDriverMode());
                activity.RunOnUiThread(() =>
                {
                                           RideShareApplication.drawerRef.CloseDrawers();
			        var ft = activity.FragmentManager.BeginTransaction();
                    ft.Replace(Resource.Id.content_frame, new PassengerMapFragment());
                    ft.SetTransition(FragmentTransit.FragmentFade);
                    ft.Commit();
			    });
			}            
        }

		/// <summary>
		/// Passed to EnterDriverMode as the success callback; it shows DriverMapFragment in the
		/// content frame without adding the change to the back stack.
		/// </summary>
		void DriverModeSuccess()
		{
            SetCurrentActivity();
            activity.RunOnUiThread(() =>
                {

                    RideShareApplication.drawerRef.CloseDrawers();
                    var ft = activity.FragmentManager.BeginTransaction();
                    ft.Replace(Resource.Id.content_frame, new DriverMapFragment());
                    ft.SetTransition(FragmentTransit.FragmentFade);
                    ft.Commit();

                });
		}

		void DriverModeError(RESTError error)
		{
            SetCurrentActivity();
            activity.RunOnUiThread(() => { 
                    
                HUDControls.Instance.Dismiss();
						RideShareApplication.IsDriver = false;
						// A 400 status or API error ERR0015 opens the become-a-driver form on the
						// back stack, so Back returns to the previous screen; any other error
						// shows the passenger map and an alert.
						if ((error.statusCode == 400) || (error.APIError == "ERR0015"))
						{
                            RideShareApplication.drawerRef.CloseDrawers();
                            RideShareApplication.currentActivity.FragmentManager.BeginTransaction().Replace(Resource.Id
                                .content_frame, new BecomeADriverFragment()).AddToBackStack("Become a Driver").Commit();
						}
						else
						{
							RideShareApplication.IsDriver = false;
                            RideShareApplication.drawerRef.CloseDrawers();
                            var ft = activity.FragmentManager.BeginTransaction();
                            ft.Replace(Resource.Id.content_frame, new PassengerMapFragment());
                            ft.Commit();
						    HUDControls.Instance.Dismiss();
						    HUDControls.Instance.ShowAlertWithButton("Error", "Could not enter driver mode, please try again or contact support", "OK", null);
						}

						// The handler is detached while the switch is reset, so unchecking it does
						// not call ChangeDriverMode(false) and start an exit.
						driverMode.CheckedChange -= DriverModeSwitchChanged;
						driverMode.Selected = false;
						driverMode.Activated = false;
						driverMode.Checked = false;
						driverMode.CheckedChange += DriverModeSwitchChanged;                    

            });
		}

        /// <summary>
        /// Copies the shared current activity into the field; if that throws, the empty catch
        /// leaves the previous value in place.
        /// </summary>
        public void SetCurrentActivity()

        {
            try
            {
                activity = RideShareApplication.currentActivity;
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Row data for the drawer: the label to show and whether the row carries the driver-mode
    /// switch.
    /// </summary>
    public class Items
    {
	    public Items()
	    {
            
	    }
	    public string Name
	    {
		    get;
		    set;
	    }
	    public bool DriverMode
	    {
		    get;
		    set;
	    }
    }
}
