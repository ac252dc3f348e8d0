/*
 * View model for the user profile screen. The constructor starts a GetUserInfo request at once. On
 * success it fills first name, last name, email and phone, then builds Name from the two names.
 * Save sends only Email and Phone through the same User API object and dismisses the wait HUD on
 * either result. It runs the caller's callback only on success.
 */
using System;
using RideShare.Core.API;
using RideShare.Core.Models;
using System.Threading;
using System.Runtime.Serialization;
using ReactiveUI;
using System.Reactive;
using System.Threading.Tasks;

namespace RideShare.Core
{
    public class ProfileViewModel : ReactiveObject
    {
        #region Fields

        [DataMember]
        private string _firstName;
        [DataMember]
        private string _lastName;
        [DataMember]
        private string _email = string.Empty;
        [DataMember]
        private string _phone = string.Empty;
        private string _name = string.Empty;
        private IObservable<bool> FormIsValid;
        /// <summary>
        /// A single instance is shared by the load in the constructor and by Save.
        /// </summary>
        private User userAPI;
        #endregion

        public ProfileViewModel()
        {
            userAPI = new User();
            // An error leaves names null and email and phone empty, and is shown.
            userAPI.GetUserInfo(profile => {

                FirstName = profile.FirstName;
                LastName = profile.LastName;
                Email = profile.Email;
                Phone = profile.Phone;
                // The names are joined with one space, so "Ana" and "Ruiz" give "Ana Ruiz". A null
                // part formats as empty, so a missing last name leaves a trailing space.
                Name = string.Format("{0} {1}", FirstName, LastName);
            }, error => HUDControls.Instance.ShowAlertWithButton("Sorry!", "Error loading your profile, please try again.", "OK")); 
        }

        #region Properties

        public string FirstName { 
            get
            {
                return _firstName;
            }
            set
            {
				this.RaiseAndSetIfChanged(ref _firstName, value, "FirstName");
            }
        }

        public string LastName { 
            get
            {
                return _lastName;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _lastName, value, "LastName");
            }
        }

       
        public string Email { 
            get
            {
                return _email;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _email, value, "Email");
            }
        }

        public string Phone { 
            get
            {
                return _phone;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _phone, value, "Phone");
            }
        }
        public string Name { 
            get
            {
                return _name;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _name, value, "Name");
            }
        }

        #endregion

        #region Properties

        public ReactiveCommand<object, Unit> SaveCommand = ReactiveCommand.Create<object>(x => { });

        #endregion

        #region Public Methods

        public void Save(Action successCallback)
        {
            HUDControls.Instance.Show("Please wait...");

            // First and last name are not part of this update, so edits to them are not sent.
            userAPI.Update( new UpdateUserJsonEntity {
                Email = Email,
                Phone = Phone,

            }, (s) => {
				HUDControls.Instance.Dismiss();
                successCallback();
			}, (e) =>  {
                HUDControls.Instance.Dismiss();
                // The alert is raised from a new task that first sleeps 500 ms, so it appears
                // after the HUD has been dismissed.
                Task.Factory.StartNew( () => {
                    Thread.Sleep(500);
                    HUDControls.Instance.ShowAlertWithButton("Sorry!", "Error saving your profile, please try again.", "OK");
                });
			});
        }
        #endregion
    }
}
