/*
 * Drives the end-of-ride screen, where the rider adjusts a donation, rates the driver and pays
 * with a stored card. Driver details and the suggested amount come from App.Instance.CurrentRide
 * when it is set, otherwise from App.Instance.PendingDonation; MinimalDonation and SendDonation
 * make the same choice. CreditCardHash stays null when SendDonation runs unless FetchCreditCards
 * or a caller sets it first. A successful send ends the ride, clears the pending donation and
 * raises DonationSent with how the amount compared with the suggestion.
 */
using System;
using System.Linq;
using System.Threading;
using ReactiveUI;
using System.Reactive;
using System.Collections.Generic;
using System.Globalization;
using RideShare.Core.API;
using RideShare.Core.Models;

namespace RideShare.Core
{
	public class DonateAndRateViewModel : ReactiveObject
	{
		string _creditCardHash = null;
		string _suggestedDonation;
		double _userDonation;
		string _driverName;
		float _rating = 5.0f;
		private Action<int> _donationSentAction;

		public DonateAndRateViewModel (Action cardListUpdated)
		{
			this.Rating = 5.0f;

			this.IncreaseDonationCommand = ReactiveCommand.Create<object> (this.IncreaseDonation);
			this.DecreaseDonationCommand = ReactiveCommand.Create<object> (this.DecreaseDonation);
			this.SendDonationCommand = ReactiveCommand.Create<object> (this.SendDonation);
			this.InfoCommand = ReactiveCommand.Create<object> (this.ShowInfo);

			if (App.Instance.CurrentRide != null)
			{
				this.DriverName = App.Instance.CurrentRide.DriverInformation.DriverName;
				this.DriverPhoto = App.Instance.CurrentRide.DriverInformation.DriverPhoto;

				this.SuggestedAmount = App.Instance.CurrentRide.Donation.SuggestedDonation;
				// Any exception while formatting the amounts falls back to a zero donation and
				// "$0" text; the PendingDonation branch has no such fallback.
				try{
					this.UserDonation = App.Instance.CurrentRide.Donation.SuggestedDonation.ToString(CultureInfo.InvariantCulture);
					this.SuggestedDonation = string.Format("Suggested donation is ${0}", App.Instance.CurrentRide.Donation.SuggestedDonation);
				}catch(Exception)
				{ 
					this.UserDonation = "0";
					this.SuggestedDonation = "$0";
				}
			}else
			{
				this.DriverName = App.Instance.PendingDonation.DriverName;
				this.DriverPhoto = App.Instance.PendingDonation.DriverPicture;

				this.UserDonation = App.Instance.PendingDonation.SuggestedDonation.ToString(CultureInfo.InvariantCulture);
				this.SuggestedAmount = App.Instance.PendingDonation.SuggestedDonation;
				this.SuggestedDonation = string.Format("Suggested donation is ${0}", App.Instance.PendingDonation.SuggestedDonation);
			}
		}

		/// <summary>
		/// Handlers are combined into _donationSentAction. DonationSuccess invokes it once with the
		/// outcome: 1 above, -1 below, or 0 equal to the suggested amount.
		/// </summary>
		public event Action<int> DonationSent {
			add { Interlocked.Exchange (ref this._donationSentAction, (Action<int>)Delegate.Combine (this._donationSentAction, value)); }
			remove { Interlocked.Exchange (ref this._donationSentAction, (Action<int>)Delegate.Remove (this._donationSentAction, value)); }
		}

		public string CreditCardHash {
			get { return _creditCardHash; }
			set { this.RaiseAndSetIfChanged(ref _creditCardHash, value); }
		}

		public string SuggestedDonation {
			get { return _suggestedDonation; }
			set { this.RaiseAndSetIfChanged (ref _suggestedDonation, value); }
		}

		/// <summary>
		/// The getter returns the amount with a leading "$", e.g. "$12.5", while the setter parses
		/// a plain number with invariant culture, so values written here must not include the
		/// dollar sign.
		/// </summary>
		public string UserDonation {
			get { return "$" + _userDonation; }
			set {  this.RaiseAndSetIfChanged (ref this._userDonation, Convert.ToDouble (value, CultureInfo.InvariantCulture));}
		}

		/// <summary>
		/// This is the floor for lowering the donation, 70% of the suggested amount; a suggestion
		/// of 20 gives 14.
		/// </summary>
		public double MinimalDonation{
			get { return App.Instance.CurrentRide == null ? App.Instance.PendingDonation.SuggestedDonation * 0.7 : App.Instance.CurrentRide.Donation.SuggestedDonation * 0.7; }
		}

		public string DriverName {
			get { return _driverName; }
			set { this.RaiseAndSetIfChanged (ref this._driverName, value); }
		}

		public float Rating {
			get { return _rating; }
			set { this.RaiseAndSetIfChanged (ref this._rating, value); }
		}

		public ReactiveCommand<object, Unit> SendDonationCommand;
		public ReactiveCommand<object, Unit> IncreaseDonationCommand;
		public ReactiveCommand<object, Unit> DecreaseDonationCommand;
		public ReactiveCommand<object, Unit> InfoCommand;


		public List<CreditCard> CreditCardList { get; set; }
		public string DriverPhoto { get; set; }

		public void FetchCreditCards(Action cardListUpdated)
		{
			var pc = new Payment ();
			pc.ListCreditCard (
				c => this.CreditCardSuccess (c, cardListUpdated),
				e => this.CreditCardError (e, cardListUpdated));
		}

		/// <summary>
		/// If several cards are marked default, the ForEach leaves the hash of the last one.
		/// </summary>
		private void CreditCardSuccess(PaymentInfoJsonEntity c, Action cardListUpdated)
		{
			this.CreditCardList = c.CreditCards;
			this.CreditCardList.ForEach (cc => {
				if (cc.IsDefault) {
					this.CreditCardHash = cc.Hash;
				}
			});
			// With no default card, the first card is used, if there is one.
			if (this.CreditCardHash == null && this.CreditCardList.Count > 0) {
				this.CreditCardHash = this.CreditCardList.First ().Hash;
			}
			// An exception from cardListUpdated is swallowed, so the voucher-credit alert below
			// still shows.
			try
			{
				cardListUpdated ();
			} catch (Exception) {

			}

			if (App.Instance.CurrentRide != null && App.Instance.CurrentRide.Donation.VoucherCredit > 0) {
				HUDControls.Instance.ShowAlertWithButton ("Credits", string.Format ("You still have ${0} in credits that will be used to pay for your rides", App.Instance.CurrentRide.Donation.VoucherCredit), "OK", null);
			}
		}

		private void CreditCardError(RESTError e, Action cardListUpdated){

			LanreLix.Core.LanreLixSDK.Logger.Error ("Error fetching credit cards: {0}", e.exception, e.APIError);

			// Cancel does nothing; Retry calls FetchCreditCards again with the same callback, so
			// repeated failures come back to this dialog.
			HUDControls.Instance.ShowConfirm ("Error", "There was an error trying to fetch your credit cards", "Cancel", "Retry", 
				() => {
				}, 
				() => {
					this.FetchCreditCards(cardListUpdated);
				});
		}

		public void ShowInfo(object sender)
		{
			HUDControls.Instance.ShowToast ("The suggested donation amount is based on time, distance travelled and tolls.", true, 3000);
		}

		void IncreaseDonation(object sender)
		{
			// A fractional amount is first rounded up to the next whole dollar, e.g. 12.4 becomes
			// 13; only whole amounts go up by 1, e.g. 13 to 14.
			if (this._userDonation % 1 != 0) {
				this.UserDonation = Math.Ceiling (this._userDonation).ToString ();
				return;
			}
			this.UserDonation = (this._userDonation + 1).ToString ();
		}

		/// <summary>
		/// Numeric suggested amount set in the constructor; DonationSuccess compares the sent
		/// amount against it.
		/// </summary>
		private double SuggestedAmount;

		void DecreaseDonation(object sender)
		{
			// The stop uses exact equality with the floor of MinimalDonation. With a suggestion of
			// 15 the minimum is 10.5, so stepping down from 15 goes 14, 13, 12, 11, 10, and the
			// alert appears on the next press.
			if (this._userDonation == Math.Floor(this.MinimalDonation)) {
				HUDControls.Instance.ShowAlertWithButton ("CyveTix", "To keep the community sustainable, the donation adjustment will be capped to 70% of the suggested donation. If you want to donate less please contact support@cyvetix.com.", "OK",()=>{});
				return;
			}

			// Fractional amounts are rounded down first, e.g. 12.6 becomes 12, before whole-dollar
			// steps.
			if (this._userDonation % 1 != 0)
			{
				this.UserDonation = Math.Floor(this._userDonation).ToString();
				return;
			}

			this.UserDonation = (this._userDonation - 1).ToString();

		}

		void SendDonation(object sender)
		{
			var hasVouchers = App.Instance.CurrentRide != null && App.Instance.CurrentRide.Donation.VoucherCredit > 0;

			// The rating is doubled and rounded to an integer, so 4.5 stars is sent as 9 and 3
			// stars as 6.
			var donationEntity = new DonateAndRateJsonEntity {
				Amount = this._userDonation,
				Rating = Convert.ToInt16(Math.Round(this.Rating * 2), CultureInfo.InvariantCulture),
				CardHash = this.CreditCardHash,
				UseCredit = hasVouchers
			};

			HUDControls.Instance.Show ("Please wait...", -1, HUDMaskType.Clear);

			var rideHash = App.Instance.CurrentRide == null ? App.Instance.PendingDonation.RideHash : App.Instance.CurrentRide.RideHash;

			var ride = new Ride ();

			ride.DonateAndRateDriver (rideHash, donationEntity,
				s => this.DonationSuccess (s, rideHash),
				this.DonationError);
				
		}

		private void DonationSuccess(string success, string rideHash)
		{
			AppState.Instance.TotalRides++;
			AppState.Instance.Save ();

			int outcome = 0;

			if (_userDonation > SuggestedAmount) {
				outcome = 1;
			}else if (_userDonation < SuggestedAmount) {
				outcome = -1;
			}
			// The revenue figure is the donation times 100, e.g. 12.5 is reported as 1250, with
			// the ride hash tagged inside a JSON string.
			App.Instance.Adjust.TrackRevenue ("ADJUST_REVENUE_EVENT_TOKEN", _userDonation * 100, new Dictionary<string, string> {
				{ "app_version", AppSettings.AppVersionIdentifier },
				{ "device_type", AppSettings.DeviceModel },
				{ "shop_country", "AU" },
				{"customer_id",AppState.Instance.UserHash },
				{"driver_id",string.Empty },
				{ "sale", "{\"destination\":{\"longitude\":\"\",\"latitude\":\"\"},\"ride_id\":\"" + rideHash + "\"}" }
			});
			// App state is reset before DonationSent handlers run, so they see the ride ended and
			// PendingDonation null.
			App.Instance.EndRide ();
			App.Instance.PendingDonation = null;
			HUDControls.Instance.Dismiss ();
			if (this._donationSentAction != null) {
				this._donationSentAction (outcome);
			}
			App.Instance.SendGAEvent ("Conversion", "DonationSuccessfully", string.Empty,_userDonation);
			if (outcome > 0) {
				App.Instance.SendGAEvent ("Conversion", "DonationAbove", string.Empty, _userDonation - SuggestedAmount);

			}else if (outcome < 0) {
				App.Instance.SendGAEvent ("Conversion", "DonationBelow", string.Empty, SuggestedAmount-_userDonation);

			}
		}

		/// <summary>
		/// Only logs and shows an alert; the ride and pending donation are left in place so the
		/// user can send again.
		/// </summary>
		private void DonationError(RESTError e){
			
			LanreLix.Core.LanreLixSDK.Logger.Error ("Error sending the donation: {0}", e.exception, e.APIError);
			HUDControls.Instance.Dismiss ();
			HUDControls.Instance.ShowAlertWithButton ("Error", "There was an error trying to send your donation, please try again.", "OK", null);
		}
	}
}
