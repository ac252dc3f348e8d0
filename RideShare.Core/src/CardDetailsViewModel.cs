/*
 * Shows one stored credit card on a details screen and lets the user make it the default card or
 * remove it. The constructor copies the card's number, brand, default flag and hash. The hash
 * stays private, and both server calls send it through Payment. Each command shows a wait overlay
 * and calls Payment. On either outcome it dismisses the overlay first, then updates the flag,
 * navigates away or shows a server error alert.
 */
using System;
using ReactiveUI;
using System.Reactive;
using RideShare.Core.API;
using RideShare.Core.Models;

namespace RideShare.Core
{

	public class CardDetailsViewModel : ReactiveObject
	{
		
		string _cardNumber;
		bool _isDefault;
		bool _isNotDefault;
		string cardHash;

		public ReactiveCommand<object, Unit> MakeDefaultCommand;
		public ReactiveCommand<object, Unit> RemoveCardCommand;

		public CardDetailsViewModel (CreditCard creditCard)
		{
			this.CardNumber = creditCard.CardNumber;
			this.IsDefault = creditCard.IsDefault;
			this.IsNotDefault = !IsDefault;
			this.Brand = creditCard.Brand;
			this.cardHash = creditCard.Hash;

			this.MakeDefaultCommand = ReactiveCommand.Create<object> (x => {
				this.MakeDefault();
			});

			this.RemoveCardCommand = ReactiveCommand.Create<object> (x => {
				this.RemoveCard();
			});

		}

		public string CardNumber {
			get { return _cardNumber; }
			set { this.RaiseAndSetIfChanged (ref _cardNumber, value); }
		}

		/// <summary>
		/// Setting IsDefault also sets IsNotDefault to the inverse, so both bindable flags change
		/// together; a successful MakeDefault turns false/true into true/false.
		/// </summary>
		public bool IsDefault{
			get { return _isDefault; }
			set { 
				this.RaiseAndSetIfChanged (ref _isDefault, value); 
				this.IsNotDefault = !value;
			}
		}

		public bool IsNotDefault{
			get { return _isNotDefault; }
			set { this.RaiseAndSetIfChanged (ref _isNotDefault, value); }
		}

		public string Brand{ get; set;}

		private void MakeDefault()
		{
			HUDControls.Instance.Show ("Please wait...", -1f, HUDMaskType.Clear);

			var p = new Payment ();

			p.MakeCreditCardDefault (this.cardHash,
				s =>{
					HUDControls.Instance.Dismiss();
					// Only this instance's flag changes here.
					this.IsDefault = true;
				},
				e => {
					HUDControls.Instance.Dismiss();
					HUDControls.Instance.ShowAlertWithButton("Oops", "Server error, please try again", "OK");
					
				});
		}

		private void RemoveCard()
		{
			// The first callback belongs to the "No" button and does nothing; the second, for
			// "Yes", does the removal.
			HUDControls.Instance.ShowConfirm ("Remove credit card", "Are you sure you want to remove this credit card?", "No", "Yes", 
				() => {},
				() => {
					HUDControls.Instance.Show ("Please wait...", -1f, HUDMaskType.Clear);

					var p = new Payment ();

					p.RemoveCreditCard (this.cardHash,
						s =>{
							HUDControls.Instance.Dismiss();
							// After a removal the user is sent to the PaymentInformation view
							// instead of staying on this card's details.
							App.Instance.GoToView("PaymentInformation", string.Empty);

						},
						e => {
							HUDControls.Instance.Dismiss();
							HUDControls.Instance.ShowAlertWithButton("Oops", "Server error, please try again", "OK");
							
						});
				});
			
		}
	}
}
