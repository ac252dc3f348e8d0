/*
 * Switches the app between passenger and driver mode, following the same flow as the drawer
 * adapter but with no switch to reset. ChangeDriverMode sets RideShareApplication.IsDriver, and
 * ManageDriverMode acts on it. Entering asks the core driver-mode service on a pool thread and
 * handles its success or error callback. Leaving exits on a pool thread and shows the passenger
 * map. The current activity is reread at the start of ManageDriverMode and of each callback, so
 * the newest activity receives the fragment change.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using RideShare.Core;
using RideShare.Core.Models;
using System.Threading;
using System.Timers;
using Android.Support.V4.App;

namespace RideShare.Droid
{
	public class DriverMode  
	{
        Activity activity;
        
		public DriverMode()
		{
		}

		public void ChangeDriverMode(bool onStatus)
		{
			RideShareApplication.IsDriver = onStatus;
			ManageDriverMode(this, null);
		}

		/// <summary>
		/// The signature matches an event handler, so the method can be attached to an event
		/// directly; ChangeDriverMode calls it with null arguments.
		/// </summary>
		public void ManageDriverMode(object sender, EventArgs e)
		{
            SetCurrentActivity();
            if (RideShareApplication.IsDriver)
			{
				// Entering is refused while a ride is in progress: the flag goes back to false and
				// nothing else happens, and no message is shown.
				if (App.Instance.CurrentRide != null)
				{
					RideShareApplication.IsDriver = false;
					return;
				}
                HUDControls.Instance.Show("Please wait...");
                ThreadPool.QueueUserWorkItem(o =>
                                             App.Instance.DriverMode.EnterDriverMode(DriverModeSuccess, DriverModeError));

			}
			else
			{
                // Unlike entering, leaving shows no HUD, and the passenger map is shown without
                // waiting for ExitDriverMode to finish.
                ThreadPool.QueueUserWorkItem(o => App.Instance.DriverMode.ExitDriverMode());
                activity.RunOnUiThread(()=> { 
                                    
                RideShareApplication.drawerRef.CloseDrawers();
					var ft = activity.FragmentManager.BeginTransaction();
                ft.Replace(Resource.Id.content_frame, new PassengerMapFragment());
                ft.SetTransition(FragmentTransit.FragmentFade);
                ft.Commit();
            });
				
			}            
        }

		void DriverModeSuccess()
		{
            SetCurrentActivity();
            
            activity.RunOnUiThread(() =>
            {
                
                HUDControls.Instance.Dismiss();
                RideShareApplication.drawerRef.CloseDrawers();
                var ft = activity.FragmentManager.BeginTransaction();
                ft.Replace(Resource.Id.content_frame, new DriverMapFragment());
                ft.SetTransition(FragmentTransit.FragmentFade);
                ft.Commit();
            });			
		}

		/// <summary>
		/// Both branches close the drawer and show the passenger map, but only errors other than
		/// status 400 or ERR0015 also show an alert; IsDriver is set back to false in every case.
		/// </summary>
		void DriverModeError(RESTError error)
		{
            SetCurrentActivity();
            activity.RunOnUiThread(() => { 
                    
                HUDControls.Instance.Dismiss();
			    RideShareApplication.IsDriver = false;
			    if ((error.statusCode == 400) || (error.APIError == "ERR0015"))
			    {
                activity.RunOnUiThread(() => {
                                       RideShareApplication.drawerRef.CloseDrawers();
							var ft = activity.FragmentManager.BeginTransaction();
                           ft.Replace(Resource.Id.content_frame, new PassengerMapFragment());
                           ft.SetTransition(FragmentTransit.FragmentFade);
                           ft.Commit();
                     
                });
			    }
			    else
			    {
				    HUDControls.Instance.Dismiss();
				    HUDControls.Instance.ShowAlertWithButton("Error", "Could not enter driver mode, please try again or contact support", "OK", null);
                activity.RunOnUiThread(() => {
                                       RideShareApplication.drawerRef.CloseDrawers();
							var ft = activity.FragmentManager.BeginTransaction();
                           ft.Replace(Resource.Id.content_frame, new PassengerMapFragment());
                           ft.SetTransition(FragmentTransit.FragmentFade);
                           ft.Commit();
                     
                });
			    }

            });
		}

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
    
}
