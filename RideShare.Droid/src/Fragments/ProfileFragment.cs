/*
 * Shows the signed-in user's profile and lets them edit their email and phone or log out. Name,
 * email and phone from ProfileViewModel fill read-only text views, and the email and phone values
 * also pre-fill hidden edit fields. The edit, confirm and cancel menu items flip the shared
 * editStatus flag through UpdateScreenBehavior, which swaps the text views and edit fields and
 * sets which menu items are visible. OnCreateOptionsMenu must run before HandleActionBarItems,
 * because it is where the menu item fields get assigned. Logging out closes any cached Facebook
 * session, logs the user out of the app and restarts at LoginActivity in a fresh task.
 */
using System;
using Xamarin.Facebook.Widget;
using Android.Views;
using RideShare.Core;
using ReactiveUI;
using RideShare.Droid;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using RideShare.Droid.Activities;
using Xamarin.Facebook;

namespace RideShare.Droid.Fragments
{

    public class ProfileFragment : BaseFragment<ProfileViewModel>
    {

        public ProfileFragment ()
        {
			ViewModel = new ProfileViewModel ();
			// Keeps this instance across configuration changes, so ViewModel and editStatus
			// survive rotation while OnCreateView rebuilds the views.
			RetainInstance = true;
			editStatus = false;
        }

		protected override string ScreenName{ get { return "Profile"; } }

        TextView tvName, tvEmail, tvPhone;
        EditText etEmail, etPhone;

		/// <summary>
		/// True while the edit fields are shown; UpdateScreenBehavior is what flips it, and
		/// OnPrepareOptionsMenu reads it.
		/// </summary>
		bool editStatus;
        Button logoutButton; 
		Android.Views.IMenuItem menuItemEdit;
		Android.Views.IMenuItem menuItemConfirm;
		Android.Views.IMenuItem menuItemCancel;
        ProfilePictureView profilePictureView;
        View mainView;


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            mainView = inflater.Inflate(Resource.Layout.profile_fragment, null);

		

			var ratingBar = mainView.FindViewById<RatingBar> (Resource.Id.ratings_bar);
			var stars = (LayerDrawable)ratingBar.ProgressDrawable;
			// Layer 2 of a RatingBar's progress LayerDrawable is the filled-progress layer, so
			// only the filled stars are tinted yellow.
			var filledStars = stars.GetDrawable(2);
			filledStars.SetColorFilter(Android.Graphics.Color.Yellow, Android.Graphics.PorterDuff.Mode.SrcAtop);

            RideShareApplication.currentActivity = Activity;

            tvEmail = mainView.FindViewById<TextView>(Resource.Id.tvProfileEmail);
            tvPhone = mainView.FindViewById<TextView>(Resource.Id.tvProfilePhone);

            etEmail = mainView.FindViewById<EditText>(Resource.Id.etProfileEmail);
            etPhone = mainView.FindViewById<EditText>(Resource.Id.etProfilePhone);

            tvName = mainView.FindViewById<TextView>(Resource.Id.tvProfileFullName);
            profilePictureView = mainView.FindViewById<ProfilePictureView>(Resource.Id.profileImageFacebook);
            logoutButton = mainView.FindViewById<Button>(Resource.Id.btnLogOut);
            logoutButton.Click+= LogoutPressed;

            profilePictureView.ProfileId = AppState.Instance.FacebookId;

            // Without this call the fragment's OnCreateOptionsMenu and OnOptionsItemSelected are
            // not called.
            SetHasOptionsMenu(true);

            this.Bind(ViewModel, x => x.Name, x => x.tvName.Text);
			this.Bind(ViewModel, x => x.Email, x => x.tvEmail.Text);
			this.Bind(ViewModel, x => x.Phone, x => x.tvPhone.Text);

			// One-way only, so typed text is not pushed back to the view model; SaveProfile copies
			// it across by hand.
			this.OneWayBind (ViewModel, x => x.Email, x => x.etEmail.Text);
			this.OneWayBind (ViewModel, x => x.Phone, x => x.etPhone.Text);

            return mainView;
        }

		public override void OnCreateOptionsMenu (Android.Views.IMenu menu, Android.Views.MenuInflater inflater)
		{
			base.OnCreateOptionsMenu (menu, inflater);
			inflater.Inflate(Resource.Menu.profile_edit_menu, menu);

			// Cached here for HandleActionBarItems, and they stay null until the menu has been
			// created.
			menuItemEdit = menu.FindItem(Resource.Id.menuItemEditProfile);
			menuItemCancel = menu.FindItem(Resource.Id.menuItemCancelEdit);
			menuItemConfirm = menu.FindItem(Resource.Id.menuItemConfirmEdit);
		}

        void LogoutPressed(object sender, EventArgs e)
        {
            var session = Session.OpenActiveSessionFromCache(Activity);

            // The null check covers the case where no cached Facebook session could be opened.
            if (session != null)
            {
                session.CloseAndClearTokenInformation();
            }

            App.Instance.LogoutUser();

            var intent = new Intent(Activity, typeof(LoginActivity));
            // ClearTask with NewTask makes LoginActivity the root of a new task, so Back cannot
            // return to this profile screen.
            intent.SetFlags(Android.Content.ActivityFlags.ClearTask | Android.Content.ActivityFlags.NewTask);
            StartActivity(intent);
        }

		public override bool OnOptionsItemSelected (Android.Views.IMenuItem item)
		{
			switch (item.ItemId) {
			case Resource.Id.menuItemEditProfile:
				UpdateScreenBehavior ();
				return true;
			case Resource.Id.menuItemConfirmEdit:
				SaveProfile ();
				return true;
			// Cancel uses the same toggle as Edit; while editing it returns to view mode without
			// writing the typed text to the view model.
			case Resource.Id.menuItemCancelEdit:
				UpdateScreenBehavior ();
				return true;
			default:
				return base.OnOptionsItemSelected (item);
			}
		}
		/// <summary>
		/// Runs whenever the menu is prepared, so the items follow editStatus.
		/// </summary>
		public override void OnPrepareOptionsMenu (Android.Views.IMenu menu)
		{
			HandleActionBarItems (editStatus);
			base.OnPrepareOptionsMenu (menu);
		}

		/// <summary>
		/// In view mode only Edit is visible; in edit mode Confirm and Cancel are visible.
		/// </summary>
		public void HandleActionBarItems(bool isEditing)
		{
			menuItemConfirm.SetVisible (isEditing);
			menuItemEdit.SetVisible (!isEditing);
			menuItemCancel.SetVisible (isEditing);
		}

		void EditProfile()
		{
			UpdateScreenBehavior ();
		}

		void UpdateScreenBehavior()
		{
			// Example: with editStatus false, the edit fields are shown, email gets focus, Confirm
			// and Cancel appear, and editStatus becomes true; the next call reverses all of this.
			if (editStatus)
            {
				tvEmail.Visibility = ViewStates.Visible;
				tvPhone.Visibility = ViewStates.Visible;
				etEmail.Visibility = ViewStates.Gone;
				etPhone.Visibility = ViewStates.Gone;
				HandleActionBarItems (false);
				editStatus = false;
			}
			else
			{
				tvEmail.Visibility = ViewStates.Gone;
				tvPhone.Visibility = ViewStates.Gone;
				etEmail.Visibility = ViewStates.Visible;
				etPhone.Visibility = ViewStates.Visible;
				// Moves focus into the email field even when the device is in touch mode.
				etEmail.RequestFocusFromTouch ();
				HandleActionBarItems (true);
				editStatus = true;
			}
		}

		void SaveProfile()
		{
			// Copied by hand because the edit fields are only one-way bound.
			ViewModel.Email = etEmail.Text;
			ViewModel.Phone = etPhone.Text;
			// The screen goes back to view mode when Save invokes this callback.
			ViewModel.Save (() => {
				UpdateScreenBehavior ();
			});
		}
    }
}
