/*
 * Passes ride-progress callbacks on to the passenger map fragment and records the latest stage as
 * a short status string. Each callback calls the fragment first and sets Status afterwards, so
 * Status still holds the previous stage while the fragment runs. DriverPositionEvent is the only
 * callback that leaves Status unchanged; it stores the driver's position instead.
 */
using RideShare.Core;
using RideShare.Core.Models;

namespace RideShare.Droid
{
	class RideInProgressDelegate : IRideInProgressDelegate
	{
		/// <summary>
		/// Stays null until the first callback that sets a stage.
		/// </summary>
		string _status;
		PassengerMapFragment passengerMapFragment;

		public RideInProgressDelegate (PassengerMapFragment passengerMapFragment)
		{
			this.passengerMapFragment = passengerMapFragment;
		}

		public Location DriverPosition { get; set; }

		public string Status
		{
			get { return _status; }
		}

		public void DriverInformationReceived (DriverInformationJsonEntity driverInformation)
		{
			// The driver details are stored application-wide before the map loads them.
			RideShareApplication.driverInformation = driverInformation;
			HUDControls.Instance.DismissAlert ();
			passengerMapFragment.LoadDriverInformation (passengerMapFragment, new DriverInformationEventArgs (driverInformation));
			_status = "accepted";
		}

		public void DriverArrivedAlert ()
		{
			HUDControls.Instance.ShowAlertWithButton ("Notification", "Your driver has arrived!", "OK");
			passengerMapFragment.DriverArrived ();
			_status = "arrived";
		}

		public void RideStartedAlert ()
		{
			passengerMapFragment.RideStarted ();
			_status = "started";
		}

		public void DriverPositionEvent (Location driverPosition)
		{
			// A null position is still stored and passed on, with the flag set to false.
			var hasDriverPosition = driverPosition != null;
			DriverPosition = driverPosition;
			passengerMapFragment.UpdateDriverPosition (driverPosition, hasDriverPosition);
		}

		public void DonationSuggestionReceived ()
		{
			passengerMapFragment.StartDonation ();
			_status = "donation";
		}

		public void RideCancelled ()
		{
			passengerMapFragment.RideCancelled ();
			_status = "canceled";
		}

		public void NoDriversFound ()
		{
			// Clears the current ride even when none exists, and does so before telling the
			// fragment.
			if (App.Instance.CurrentRide != null)
				App.Instance.CurrentRide.EndRide ();
			App.Instance.CurrentRide = null;
			passengerMapFragment.NoDriversFound ();
			_status = "nodrivers";
		}
	}
}
