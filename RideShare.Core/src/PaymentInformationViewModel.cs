/*
 * View model for the payment screen: it lists saved credit cards, shows voucher and single-ride
 * credit, and applies promo codes. ApplyVoucherCodeCommand is enabled only while VoucherCode is
 * non-empty. A code equal to the staging code switches the app to staging instead of calling the
 * API. A successful voucher call clears the code, reloads cards and credit through
 * LoadCreditCards, then raises UpdateScreen. API errors map to specific alerts.
 */
using System;
using LanreLix.Core;
using RideShare.Core.Models;
using System.Collections.Generic;
using RideShare.Core.API;
using ReactiveUI;
using System.Reactive;
using System.Globalization;

namespace RideShare.Core
{
    public class PaymentInformationViewModel : ReactiveObject
    {
        #region Fields

        private string _voucherCode;
        private List<CreditCard> _creditCards;
        private string _availableCredit;
        private int _singleRideCredit;
        private IObservable<bool> FormIsValid;

        #endregion

        #region Events

        public event Action UpdateScreen;

        #endregion

        #region Constructors

        public PaymentInformationViewModel()
        {
            // Replaced two lines later by the command bound to FormIsValid.
            ApplyVoucherCodeCommand = ReactiveCommand.Create<object>(x => ApplyVoucherCode());
            // True whenever VoucherCode is neither null nor empty, so a code made only of spaces
            // still enables the command.
            this.FormIsValid = this.WhenAny(x => x.VoucherCode, voucher => !String.IsNullOrEmpty(voucher.Value));
            ApplyVoucherCodeCommand = ReactiveCommand.Create<object>(x => ApplyVoucherCode(), this.FormIsValid);
        }

        #endregion

        #region Properties

        public String VoucherCode {
            get
            {
                return _voucherCode;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _voucherCode, value, "VoucherCode");
            }
        }
        public List<CreditCard> CreditCards { 
            get
            {
                return _creditCards;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _creditCards, value, "CreditCards");
            }
        }

        public String AvailableCredit {
            get
            {
                return _availableCredit;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _availableCredit, value, "AvailableCredit");
            }
        }
        public int SingleRideCredit {
            get
            {
                return _singleRideCredit;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _singleRideCredit, value, "SingleRideCredit");
            }
        }

        #endregion

        #region Commands

        public ReactiveCommand<object, Unit> ApplyVoucherCodeCommand;

        #endregion

        #region Actions

        void ApplyVoucherCode()
        {
            // Checked before any HUD or request, so the staging switch makes no network call and
            // shows no wait indicator.
            if (VoucherCode == AppSettings.VoucherCodeForStaging)
            {
                App.Instance.StartStaging();
                return;
            }
            
            HUDControls.Instance.Show("Please wait...");
            Voucher voucherAPI = new Voucher();
            // The request carries the code the user typed and the area code from settings.
            var data = new AddVoucherJsonEntity();
            data.VoucherCode = VoucherCode;
            data.AreaCode = AppSettings.AreaCode;
            voucherAPI.AddVoucher(data, voucher =>
                {
                    HUDControls.Instance.Dismiss();
                    HUDControls.Instance.ShowAlertWithButton("Promotions", "Your promo code has been successfully applied!", "OK");
                    // Copied before clearing so that the SendGAEvent call below reports the
                    // redeemed code. Clearing the field also disables the command through
                    // FormIsValid.
                    var redeemedCode = VoucherCode;
                    VoucherCode = String.Empty;
                    // Reloads cards and credit so the new balance shows. UpdateScreen fires after
                    // that reload whether it succeeds or fails, and only if there is a subscriber.
                    LoadCreditCards(() =>
                        {
                            if (this.UpdateScreen != null)
                            {
                                UpdateScreen();
                            }
                        });
					App.Instance.SendGAEvent("Sharing", "PromocodeRedeem", redeemedCode);
                },  e => {
                    HUDControls.Instance.Dismiss();
                        // Each known API error code gets its own message. Any other code,
                        // including null, falls through to the generic alert.
                        switch (e.APIError)
                        {
                            case "ERR0030":
                                HUDControls.Instance.ShowAlertWithButton("Sorry!", "There must be a typo. Try again!", "OK");
                                break;
                            case "ERR0031":
                                HUDControls.Instance.ShowAlertWithButton("Sorry!", "This code is already expired! Call support if needed.", "OK");
                                break;
                            case "ERR0032":
                                HUDControls.Instance.ShowAlertWithButton("Sorry!", "You have already used this code!", "OK");
                                break;
                            case "ERR0052":
                                HUDControls.Instance.ShowAlertWithButton("Sorry!", "Sorry, this code's use is restricted. Call support if needed.", "OK");
                                break;
                            case "ERR0053":
                                HUDControls.Instance.ShowAlertWithButton("Sorry!", "Sorry this code is not valid. Call support if needed.", "OK");
                                break;
                            default:
                                HUDControls.Instance.ShowAlertWithButton("Sorry!", "There was an error trying to apply this promo code. Please make sure you have the location services enabled on your phone and try again or contact support.", "OK");
                                break;
                        }
                });
        }

        /// <summary>
        /// Both the success and failure paths end by calling ready, so a caller's continuation runs
        /// once per load.
        /// </summary>
        public void LoadCreditCards(Action ready)
        {
			Payment paymentAPI = new Payment ();
            paymentAPI.ListCreditCard(l => {
                // A null list from the API becomes an empty one, so bound views get an empty list
                // rather than null.
                CreditCards = l.CreditCards == null ? new List<CreditCard>() : l.CreditCards;
                AvailableCredit = String.Format("$ {0}", l.VoucherCredit);
                // The value goes through decimal using the invariant culture, then Convert.ToInt32
                // rounds to the nearest integer with halves going to even. For example, 2.5
                // becomes 2 and 3.5 becomes 4.
                SingleRideCredit = Convert.ToInt32(Convert.ToDecimal(l.SingleRideCredit, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                ready();
            }, e => {
                LanreLixSDK.Logger.Error("Error loading credit cards: {0}", e.exception, e.APIError);
                HUDControls.Instance.ShowAlertWithButton("Sorry!", "There was an error, please contact our support.", "OK");
                // The failure path resets the list and the credit text but leaves SingleRideCredit
                // at its previous value.
                CreditCards = new List<CreditCard>();
                AvailableCredit = "$ 0";
                ready();
            });
        }

        #endregion
    }
}
