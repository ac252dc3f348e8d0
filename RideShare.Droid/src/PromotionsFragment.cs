/*
 * Shows the promotions and credits screen on top of PaymentInformationViewModel. Creating the view
 * shows a wait indicator while credit cards load. It binds the voucher code field and the
 * available-credit text, and the apply button runs the view model's voucher command.
 */
using System;

using Android.OS;
using Android.Views;

using RideShare.Core;
using ReactiveUI;
using Android.Widget;

namespace RideShare.Droid
{
	public class PromotionsFragment : BaseFragment<PaymentInformationViewModel>
    {
		TextView tvCreditCode, tvAvailableCredits, tvAutoCredits, tvCreditValue;
		EditText etCreditCode;
		Button btnApply;
		View mainView;

		public PromotionsFragment ()
		{
			ViewModel = new PaymentInformationViewModel ();
            RetainInstance = true;
		}

		protected override string ScreenName{ get { return "Promotions"; } }

		public override void OnCreate (Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
			mainView = inflater.Inflate (Resource.Layout.promotions_fragment, null);

			RideShareApplication.currentActivity = Activity;

			tvCreditCode = mainView.FindViewById<TextView> (Resource.Id.creditCodeText);
			tvAvailableCredits = mainView.FindViewById<TextView> (Resource.Id.availableCreditsText);
			tvAutoCredits = mainView.FindViewById<TextView> (Resource.Id.tvAutoCredits);
			tvCreditValue = mainView.FindViewById<TextView> (Resource.Id.creditValueText);

			etCreditCode = mainView.FindViewById<EditText> (Resource.Id.etCreditCode);

			btnApply = mainView.FindViewById<Button> (Resource.Id.applyGiftButton);

			HUDControls.Instance.Show ("Please wait...");

			// The wait indicator is dismissed in this callback, so it stays on screen until
			// LoadCreditCards invokes it.
			ViewModel.LoadCreditCards (() => {
				HUDControls.Instance.Dismiss();
			});

			btnApply.Click += (object sender, EventArgs e) =>
			{				
				// Execute returns an observable, and Subscribe is what starts it.
				ViewModel.ApplyVoucherCodeCommand.Execute(null).Subscribe();
			};
			
			// Two-way, so the typed code is in VoucherCode when the apply command runs.
			this.Bind (ViewModel, x => x.VoucherCode, x => x.etCreditCode.Text);
			this.OneWayBind(ViewModel, x => x.AvailableCredit, x => x.tvCreditValue.Text);

			return mainView;
        }
    }
}
