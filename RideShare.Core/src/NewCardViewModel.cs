/*
 * View model for a credit-card entry form whose bindable properties hold the card fields.
 * SaveNewCardCommand is enabled only while holder name, card number and CVV are all non-empty.
 * Running the command shows a wait HUD and hands this object to the payment API's AddCreditCard.
 * On success the HUD is dismissed, tracking events are sent and NewCardAdded fires. On failure the
 * HUD is dismissed and an alert asks for a retry.
 */
using RideShare.Core.API;
using System;
using ReactiveUI;
using System.Reactive;
using Newtonsoft.Json;
using System.Collections.Generic;
using RideShare.Core.Models;

namespace RideShare.Core
{
    public class NewCardViewModel : ReactiveObject
    {
        #region Events

        public event EventHandler<EventArgs> NewCardAdded;

        #endregion

        #region Fields

        private string _cardNumber;
        private string _holderName;
        private string _cvv;
        private string _label;
        private string _expirationDate;
        private bool _isDefault;
        private IObservable<bool> FormIsValid;

        #endregion

        public NewCardViewModel()
        {
            // Re-evaluates whenever HolderName, CardNumber or CVV changes. The lambda ignores the
            // three values and reads IsValid instead, so "A", "4111" and "" give false and disable
            // the command. Label and ExpirationDate are neither watched nor checked.
            this.FormIsValid = this.WhenAny(x => x.HolderName, x => x.CardNumber, x => x.CVV,
                                          (x, y, z) => IsValid);
            SaveNewCardCommand = ReactiveCommand.Create<object>(x => SaveNewCard(), this.FormIsValid);
        }
           
        #region Properties

        [JsonProperty("area_code")]
        public string AreaCode {
            get {
                // Read-only and taken from AppSettings on every get, so deserialization has
                // nothing to set here.
                return AppSettings.AreaCode;
            }
            
        }

        [JsonProperty("number")]
        public string CardNumber { 
            get
            {
                return _cardNumber;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _cardNumber, value, "CardNumber");
            }
        }

        [JsonProperty("name")]
        public string HolderName { 
            get
            {
                return _holderName;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _holderName, value, "HolderName");
            }
        }
        [JsonProperty("cvv")]
        public string CVV { 
            get
            {
                return _cvv;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _cvv, value, "CVV");
            }
        }
        [JsonProperty("label")]
        public string Label { 
            get
            {
                return _label;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _label, value, "Label");
            }
        }
        [JsonProperty("expiration")]
        public string ExpirationDate { 
            get
            {
                return _expirationDate;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _expirationDate, value, "ExpirationDate");
            }
        }

        /// <summary>
        /// [JsonIgnore] keeps IsDefault, Token and Brand out of the JSON, so Clone returns them at
        /// their default values.
        /// </summary>
        [JsonIgnore]
        public bool IsDefault { 
            get
            {
                return _isDefault;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _isDefault, value, "IsDefault");
            }
        }
        [JsonIgnore]
        public string Token { get; set; }
        [JsonIgnore]
        public string Brand { get; set; }

        [JsonIgnore]
        private bool IsValid
        {
            get
            {
                return !String.IsNullOrEmpty(HolderName) && !String.IsNullOrEmpty(CardNumber)
                    && !String.IsNullOrEmpty(CVV);
            }
        }

        #endregion

        #region Commands

        [JsonIgnore]
        public ReactiveCommand<object, Unit> SaveNewCardCommand;

        #endregion

        #region Actions

        void SaveNewCard()
        {
            // The HUD stays up until NewCardSuccess or NewCardError dismisses it.
            HUDControls.Instance.Show("Please wait...", -1f, HUDMaskType.Black);
			var r = new API.Payment ();
            r.AddCreditCard(this, s => NewCardSuccess(), NewCardError);
        }

        void NewCardSuccess()
        {
            HUDControls.Instance.Dismiss();

			var adjust = App.Instance.Adjust;
			var adjustParameters = new Dictionary<string, string>();
			// The Adjust event carries the app version, the device model, a fixed country literal
			// and the user hash from AppState.
			adjustParameters.Add("app_version", AppSettings.AppVersionIdentifier);
			adjustParameters.Add("device_type", AppSettings.DeviceModel);
			adjustParameters.Add("shop_country", "AU");
			adjustParameters.Add("customer_id", AppState.Instance.UserHash);
			adjust.TrackEvent("ADJUST_EVENT_TOKEN", adjustParameters);

            if (NewCardAdded != null)
            {
                // Handlers receive null for both sender and arguments. The event fires only after
                // the HUD is dismissed and the Adjust event is sent.
                NewCardAdded(null, null);
            }
			App.Instance.SendGAEvent("Conversion", "AddCreditCard", string.Empty);
        }

        #endregion

        #region Action Responses

        /// <summary>
        /// Defined as a field-initialized delegate, so it cannot reach instance members. It only
        /// dismisses the HUD and shows a retry alert.
        /// </summary>
        private Action<RESTError> NewCardError = (error) => {
            HUDControls.Instance.Dismiss();
            HUDControls.Instance.ShowAlertWithButton("Almost there!", "Error saving your credit card, please try again", "OK");
        };

        #endregion

        #region Public Methods

        public NewCardViewModel Clone()
        {
            // Round-trips the object through JSON. The copy runs the constructor, so it gets its
            // own FormIsValid and command and starts with no NewCardAdded subscribers.
            var json = JsonConvert.SerializeObject(this);
            return JsonConvert.DeserializeObject<NewCardViewModel>(json);
        }

        #endregion
    }
}
