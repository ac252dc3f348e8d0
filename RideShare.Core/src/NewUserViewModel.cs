/*
 * Collects a new user's name, phone and email and registers them through User.Create. The fields
 * are prefilled from AppSettings.FacebookUserInfo when it is set. AddNewUserCommand is enabled
 * only while all four fields are non-empty. The success and error callbacks are built in the
 * constructor and passed to Create. Either one dismisses the wait overlay shown by AddNewUser;
 * success then calls App.Instance.FireNewUserSuccess, and error shows a retry alert.
 */
using System;
using ReactiveUI;
using System.Reactive;
using RideShare.Core.API;
using RideShare.Core.Models;
using LanreLix.Core;

namespace RideShare.Core
{
	public class NewUserViewModel : ReactiveObject
	{
		string _firstName;
		string _lastName;
		string _phoneNumber;
		string _emailAddress;
		IObservable<bool> FormIsValid;

		public ReactiveCommand<object, Unit> AddNewUserCommand;

		public NewUserViewModel()
		{
			// Logs the new user's hash and sends a signup tracking event with it as customer_id,
			// then dismisses the overlay and notifies the app.
			this.NewUserSuccess = new Action<UserCreatedSuccessfulJsonEntity>(success => {
				LanreLixSDK.Logger.Info("User successfully created: {0}", success.Hash);
				App.Instance.Adjust.TrackEvent("ADJUST_SIGNUP_EVENT_TOKEN",new System.Collections.Generic.Dictionary<string, string> {
					{ "app_version", AppSettings.AppVersionIdentifier },
					{ "device_type", AppSettings.DeviceModel },
					{ "shop_country", "AU" },
					{"customer_id",success.Hash }
				});

				HUDControls.Instance.Dismiss();
				App.Instance.FireNewUserSuccess(null, new NewUserCreatedEventArgs(success));			
			});

			this.NewUserError = new Action<RESTError>(error => {
				LanreLixSDK.Logger.Error("User creation failed: {0}", error.exception, error.statusCode);								
				HUDControls.Instance.Dismiss();
				HUDControls.Instance.ShowAlertWithButton("Almost there!", "Error registering user, please try again.", "OK");
			});


			if (AppSettings.FacebookUserInfo != null)
			{
				this.FirstName = AppSettings.FacebookUserInfo.FirstName;
				this.LastName = AppSettings.FacebookUserInfo.LastName;
				this.PhoneNumber = AppSettings.FacebookUserInfo.Phone;
				this.EmailAddress = AppSettings.FacebookUserInfo.Email;
			}
			// WhenAny emits again whenever any of the four properties changes, so the command's
			// can-execute follows the form live; a field holding only spaces still counts as
			// filled.
			this.FormIsValid = this.WhenAny(x => x.FirstName, x => x.LastName, x => x.PhoneNumber, x => x.EmailAddress, (first, last, phone, email) =>
				!string.IsNullOrEmpty(first.Value) && !string.IsNullOrEmpty(last.Value) && !string.IsNullOrEmpty(phone.Value) && !string.IsNullOrEmpty(email.Value));

			this.AddNewUserCommand = ReactiveCommand.Create<object>(x => {
				this.AddNewUser();
			}, this.FormIsValid);
		}

		public string FirstName {
			get { return this._firstName; }
			set { this.RaiseAndSetIfChanged (ref this._firstName, value); }
		}

		public string LastName {
			get { return this._lastName; }
			set { this.RaiseAndSetIfChanged (ref this._lastName, value); }
		}

		public string PhoneNumber {
			get { return this._phoneNumber; }
			set { this.RaiseAndSetIfChanged (ref this._phoneNumber, value); }
		}

		public string EmailAddress {
			get { return this._emailAddress; }
			set { this.RaiseAndSetIfChanged (ref this._emailAddress, value); }
		}

		private Action<UserCreatedSuccessfulJsonEntity> NewUserSuccess;
		private Action<RESTError> NewUserError;

		void AddNewUser()
		{
			HUDControls.Instance.Show("Please wait...", -1, HUDMaskType.Black);

			var user = new User ();

			// The Facebook id and token come from AppState, not from the form, and the locale
			// comes from AppSettings.
			var newUser = new CreateUserJsonEntity {
				FirstName = this.FirstName, LastName = this.LastName, Phone = this.PhoneNumber, Email = this.EmailAddress, 
				FacebookId = AppState.Instance.FacebookId, FacebookToken = AppState.Instance.FacebookToken,
				PreferredLocale = AppSettings.Locale
			};

			user.Create (newUser, this.NewUserSuccess, this.NewUserError);
		}
	}
}
