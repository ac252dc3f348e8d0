/*
 * Collects name, phone and e-mail for a new account. Each field is bound both ways to
 * NewUserViewModel; SIGN UP opens the terms screen for a result, and an Ok result runs the view
 * model's AddNewUserCommand.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using RideShare.Core;
using RideShare.Droid.Activities;

namespace RideShare.Droid
{
	/// <summary>
	/// Sign-up form for a Facebook account the API does not know yet; SIGN UP shows the terms,
	/// and agreeing to them creates the account.
	/// </summary>
	[Activity (Label = "New user")]
	public class NewUserActivity : BaseActivity<NewUserViewModel>
	{
		EditText firstName;
		EditText lastName;
		EditText phone;
		EditText email;

		protected override string ScreenName {
			get { return "NEW USER"; }
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.activity_new_user);
			RideShareApplication.currentActivity = this;
			ViewModel = new NewUserViewModel ();

			firstName = FindViewById<EditText> (Resource.Id.etFirstName);
			lastName = FindViewById<EditText> (Resource.Id.etLastName);
			phone = FindViewById<EditText> (Resource.Id.etPhone);
			email = FindViewById<EditText> (Resource.Id.etEmail);
			// Two-way bindings copy each edit into the view model and copy any view-model change
			// back into the field.
			this.Bind (ViewModel, vm => vm.FirstName, v => v.firstName.Text);
			this.Bind (ViewModel, vm => vm.LastName, v => v.lastName.Text);
			this.Bind (ViewModel, vm => vm.PhoneNumber, v => v.phone.Text);
			this.Bind (ViewModel, vm => vm.EmailAddress, v => v.email.Text);

			FindViewById<Button> (Resource.Id.signUpButton).Click += (sender, e) =>
				StartActivityForResult (new Intent (this, typeof (TermsOfServiceActivity)), 1);
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			RideShareApplication.currentActivity = this;
		}

		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
			RideShareApplication.currentActivity = this;
			if (resultCode == Result.Ok)
				ViewModel.AddNewUserCommand.Execute (null).Subscribe ();
		}
	}
}
