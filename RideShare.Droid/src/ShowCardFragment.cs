/*
 * Shows one card's number, with a switch to make the card the default and a button to remove it.
 * The constructor wraps the card in a CardDetailsViewModel before any view exists. Once the views
 * are found, the view model's IsDefault and IsNotDefault flow one way into private properties, and
 * their setters drive the switch's checked and enabled states. A switch change by the user runs
 * the make-default command only when the switch turns on.
 */
using System;

using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using RideShare.Core;
using RideShare.Core.Models;

namespace RideShare.Droid
{
	public class ShowCardFragment : BaseFragment<CardDetailsViewModel>
	{
		/// <summary>
		/// The setters of the bound properties write to makeDefaultSwitch. That is why the
		/// OneWayBind calls come after the switch is looked up.
		/// </summary>
		bool _isDefault = false;
		bool _isNotDefault = false;

		ImageView cardBrandImageView;
		TextView cardNumberTextView;
		Switch makeDefaultSwitch;
		Button deleteButton;

		public ShowCardFragment (CreditCard selectedCard)
		{
			ViewModel = new CardDetailsViewModel (selectedCard);
		}

		protected override string ScreenName {
			get {
				return "Show Card";
			}
		}

		bool IsDefault {
			get { return _isDefault; }
			set { makeDefaultSwitch.Checked = _isDefault = value; }
		}

		bool IsNotDefault {
			get { return _isNotDefault; }
			set { makeDefaultSwitch.Enabled = _isNotDefault = value; }
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView (inflater, container, savedInstanceState);

			var view = inflater.Inflate (Resource.Layout.ShowCardLayout, null);

			// Set views

			cardNumberTextView = view.FindViewById<TextView> (Resource.Id.cardNumberTextView);

			makeDefaultSwitch = view.FindViewById<Switch> (Resource.Id.makeDefaultSwitch);

			deleteButton = view.FindViewById<Button> (Resource.Id.removeCardButton);

			// Init bindings
			this.Bind (ViewModel, x => x.CardNumber, x => x.cardNumberTextView.Text);
			this.OneWayBind (ViewModel, x => x.IsDefault, x => x.IsDefault);
			this.OneWayBind (ViewModel, x => x.IsNotDefault, x => x.IsNotDefault);
			// This handler is attached after the bindings, so the value they set at this point
			// does not reach HandleMakeDefault.
			makeDefaultSwitch.CheckedChange += HandleMakeDefault;
			deleteButton.Click += DeleteCard;
				
			return view;

		}
			
		void HandleMakeDefault (object sender, EventArgs e)
		{
			// Turning the switch off does nothing here.
			if (makeDefaultSwitch.Checked) {
				ViewModel.MakeDefaultCommand.Execute (null).Subscribe ();
			}
		}

		void DeleteCard(object sender, EventArgs e)
		{
			// Subscribe starts the command. Nothing in this fragment navigates away after the card
			// is removed.
			ViewModel.RemoveCardCommand.Execute (null).Subscribe ();
		}
	}
}
