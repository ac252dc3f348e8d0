/*
 * Lets the driver rate a passenger after a ride and then returns to the driver map. OnCreateView
 * finds the views, sets the rating bar to five stars in orange, and calls BindViewModel. That
 * method binds the passenger name, loads the passenger's picture, and wires the send button. On
 * click the drawer is turned back on, and on a pool thread the rating is copied into the view
 * model, the send command runs, and a new DriverMapFragment replaces this one before driver mode
 * is switched on.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Views;
using Android.Graphics.Drawables;
using ReactiveUI;
using RideShare.Core;
using System.Threading;

namespace RideShare.Droid
{
	public class RatePassengerFragment : BaseFragment<RatePassengerViewModel>
	{
		protected override string ScreenName { get { return  "Rate Passenger"; } }

		View passengerInformationView;
		TextView passengerNameTextView;
		Button sendRateButton;
		RatingBar passengerRating;
		ImageView passengerPicture;
		bool shouldDismiss;
		DroidImageLoader droidImageLoader;
		public RatePassengerFragment ()
		{
			// The view model and image loader are created with the fragment, before any view
			// exists.
			ViewModel = new RatePassengerViewModel();
			this.droidImageLoader = new DroidImageLoader ();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate (Resource.Layout.FragmentRatePassenger, container, false);


			this.passengerInformationView = view.FindViewById<View> (Resource.Id.passengerInfoLayout);
			this.passengerNameTextView = view.FindViewById<TextView> (Resource.Id.passengerNameView);
			this.sendRateButton = view.FindViewById<Button> (Resource.Id.btSendRate);

			this.passengerRating = view.FindViewById<RatingBar> (Resource.Id.passengerRatingView);
			this.passengerPicture = view.FindViewById<ImageView> (Resource.Id.passengerProfPicView);

			// The bar starts at the highest rating, so the driver lowers it to give less.
			passengerRating.Rating = 5;
			LayerDrawable stars = (LayerDrawable)passengerRating.ProgressDrawable;
			// Layer 2 of the rating bar's drawable is the filled-star layer, so only the selected
			// stars are tinted orange.
			stars.GetDrawable (2).SetColorFilter(Color.Orange, PorterDuff.Mode.SrcAtop);

			this.BindViewModel ();


			return view;
		}
		void BindViewModel()
		{


			sendRateButton.Click += delegate(object sender, EventArgs e) {


				(this.Activity as Activities.DrawerActivity).SetDrawerEnabled (true);
				(this.Activity as Activities.DrawerActivity).ActionBar.SetDisplayHomeAsUpEnabled (true);
				try {
					ThreadPool.QueueUserWorkItem (new WaitCallback ((a) => {
						// The rating is read when the pool-thread work runs, not when the button
						// is clicked.
						this.ViewModel.Rating = passengerRating.Rating;
						this.ViewModel.SendRatingCommand.Execute(null).Subscribe();
					
						HUDControls.Instance.Dismiss();
						shouldDismiss = true;
						this.FragmentManager.BeginTransaction ()
							.Replace (Resource.Id.content_frame, new DriverMapFragment ())
							.SetTransition(Android.App.FragmentTransit.FragmentFade).Commit ();
						(this.Activity as Activities.DrawerActivity).TurnOnDriverMode ();
					}));




				} catch (Exception) {

				}
			};

			// Keeps the name text in step with the view model's PassengerName.
			this.OneWayBind (ViewModel, x => x.PassengerName, x => x.passengerNameTextView.Text);


			// The picture is only loaded when the view model has a URL at bind time.
			if (ViewModel.PassengerPicture != null) {
				ThreadPool.QueueUserWorkItem (new WaitCallback ((o) => {
					droidImageLoader.GetImageBitmapCircleFromUrl (ViewModel.PassengerPicture, passengerPicture);
				}));
			}
		}
	}
}
