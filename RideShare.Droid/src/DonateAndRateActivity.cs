/*
 * Lets a rider rate a driver, adjust a donation amount and pick a saved card, then send the
 * donation. The activity remembers RideShareApplication.currentActivity before taking that slot.
 * When the view model raises DonationSent, it puts the saved activity back and finishes. Card data
 * arrives asynchronously and fills the spinner through AddItemsOnSpinner. The donate action is a
 * custom text view in the action bar.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using RideShare.Core;
using RideShare.Core.Models;
using RideShare.Droid.Activities;

namespace RideShare.Droid
{
	[Activity (Label = "Donate and Rate")]
	public class DonateAndRateActivity : BaseActivity<DonateAndRateViewModel>
	{
		private Android.Widget.Button donateAndRateButton;
		private TextView increaseDonationButton;
		private TextView decreaseDonationButton;
		private TextView donationValueTextView;
		private TextView driverNameTextView;
		private TextView suggestedDonationTextView;
		private ImageView driverPhoto;
        private RatingBar ratingBar;
		private DroidImageLoader im;
		private Spinner cardSpinner;
		private Activity lastActivity;

		public DonateAndRateActivity ()
		{
			// The view model gets AddItemsOnSpinner as a callback. The same method is also passed
			// to FetchCreditCards in OnCreate.
			ViewModel =	new DonateAndRateViewModel (() => { AddItemsOnSpinner(); });
			ViewModel.DonationSent += (obj) => {
				RideShareApplication.restoreState = false;

				RideShareApplication.currentActivity = lastActivity;
				this.Finish();
			};
		}

		protected override string ScreenName {
			get {
				return "DonateAndRate";
			}
		}

		/// <summary>
		/// Back is swallowed. In this class the screen is finished only from the DonationSent
		/// handler.
		/// </summary>
		public override void OnBackPressed ()
		{
			//Do Nothing
		}

		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			var menuItem = menu.Add (0, 1, 0, "Donate");
			menuItem.SetActionView (CreateItemMenuDonate ());

			menuItem.SetShowAsAction(ShowAsAction.Always);

			return true;
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{

			// The previous activity must be captured before it is overwritten, since DonationSent
			// restores it.
			lastActivity = RideShareApplication.currentActivity;
			RideShareApplication.currentActivity = this;
			base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.DonateAndRate);

			// The adapter is built from ViewModel.CreditCardList when the fetch completes, on the UI
			// loop, so after the spinner is assigned further down.
			ViewModel.FetchCreditCards (AddItemsOnSpinner);

			im = new DroidImageLoader();

			increaseDonationButton = FindViewById<TextView> (Resource.Id.increaseDonationButton);
			decreaseDonationButton = FindViewById<TextView> (Resource.Id.decreaseDonationButton);
			donationValueTextView = FindViewById<TextView> (Resource.Id.donationValueTextView);
			suggestedDonationTextView = FindViewById<TextView> (Resource.Id.suggestedDonationTextView);
		 	ratingBar = FindViewById<RatingBar> (Resource.Id.ratingBar);
			driverNameTextView = FindViewById<TextView> (Resource.Id.driverName);
			driverPhoto = FindViewById<ImageView> (Resource.Id.driverPhoto);
			cardSpinner = FindViewById<Spinner> (Resource.Id.cardsSpinner);

			// Rating defaults to five stars. Layer 2 of the RatingBar drawable, its filled
			// progress layer, is tinted orange.
			ratingBar.Rating = 5.0f;
			LayerDrawable stars = (LayerDrawable)ratingBar.ProgressDrawable;
			stars.GetDrawable(2).SetColorFilter(Color.Orange, PorterDuff.Mode.SrcAtop);

			increaseDonationButton.Click += delegate {
				// A ReactiveUI command's Execute returns an observable, and Subscribe is what
				// makes it run.
				ViewModel.IncreaseDonationCommand.Execute(null).Subscribe();
			};

			decreaseDonationButton.Click += delegate {
				ViewModel.DecreaseDonationCommand.Execute(null).Subscribe();
			};

			if (ViewModel.DriverPhoto != null) {
				// The driver photo is downloaded off the UI thread, and only when a photo URL
				// exists.
				ThreadPool.QueueUserWorkItem (o => im.GetImageBitmapCircleFromUrl(ViewModel.DriverPhoto, driverPhoto));
			}

			// These bindings keep the three text views in step with the view model's donation,
			// driver name and suggested donation properties.
			this.OneWayBind (ViewModel,
				view => view.UserDonation,
				view => view.donationValueTextView.Text);

			this.OneWayBind (ViewModel,
				view => view.DriverName,
				view => view.driverNameTextView.Text);

			this.OneWayBind (ViewModel,
				view => view.SuggestedDonation,
				view => view.suggestedDonationTextView.Text);


		}

		public void AddItemsOnSpinner() {
			// The fetch callback may arrive off the UI thread, so the adapter is set through
			// RunOnUiThread.
			RunOnUiThread (() => {
			var dataAdapter = new CreditCardAdapter (this, Resource.Layout.CreditCardSpinnerItem, ViewModel.CreditCardList);
			cardSpinner.Adapter = dataAdapter;
			});
		}

		private View CreateItemMenuDonate() {
			var textView = new TextView (this);
			textView.Text = "DONATE";
			textView.SetTextColor (Color.Orange);
			textView.SetTypeface (null, TypefaceStyle.Bold);
			textView.SetPadding (10, 10, 15, 10);

			textView.Click += delegate {

				CreditCard card = new CreditCard();
				// With no card in the list the new CreditCard's Hash is sent. The spinner's selected
				// position is used as the index.
				if (ViewModel.CreditCardList != null && ViewModel.CreditCardList.Count > 0) {
					card = ViewModel.CreditCardList [cardSpinner.SelectedItemPosition];
				}


				// Rating and card hash are copied on the UI thread before the send command is
				// queued on the thread pool.
				ViewModel.Rating = ratingBar.Rating;
				ViewModel.CreditCardHash = card.Hash;
				ThreadPool.QueueUserWorkItem (a => {ViewModel.SendDonationCommand.Execute (null).Subscribe ();});
			};

			return textView;
		}
	}

}
