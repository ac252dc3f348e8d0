/*
 * Shows the user's saved credit cards in a list and sends taps to the card screens. OnCreateView
 * creates a new view model and shows a wait indicator. It attaches a PaymentListAdapter over the
 * view model's card list only after loading finishes, so the list shows nothing until then.
 * Tapping a row opens ShowCardFragment for that card, and the add button opens NewCardFragment.
 * Both transitions replace content_frame and are pushed on the back stack under the name
 * "payment".
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using RideShare.Core;
using RideShare.Core.Models;
using Android.Support.V4.Widget;
using Android.Support.V4.View;
using Android.Graphics;

namespace RideShare.Droid
{
	/// <summary>
	/// Fills the platform's one-line list row with each card's number. It keeps the list reference
	/// it is given rather than copying it.
	/// </summary>
	class PaymentListAdapter : BaseAdapter<CreditCard>
	{
		Activity activity;
		List<CreditCard> creditCards;

		public PaymentListAdapter (Activity activity, List<CreditCard> creditCards)
		{
			this.activity = activity;
			this.creditCards = creditCards;
		}

		public override long GetItemId (int position)
		{
			// The row position doubles as the id, so an id only stays tied to a card while the
			// list order does not change.
			return position;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			// A recycled row is reused, and only a null convertView inflates a new one. In both
			// cases Text1 is overwritten for the current position.
			if (convertView == null)
			{
				convertView = activity.LayoutInflater.Inflate (Android.Resource.Layout.SimpleListItem1, null);
			}

			var textView = convertView.FindViewById<TextView> (Android.Resource.Id.Text1);
			textView.Text = creditCards [position].CardNumber;

			return convertView;
		}

		public override int Count 
		{ 
			// A null list counts as empty, so the list view draws no rows.
			get { return creditCards == null ? 0 : creditCards.Count; }
		}

		public override CreditCard this [int index] 
		{ 
			get { return creditCards [index]; }
		}
	}

	public class ListCardsFragment : BaseFragment<PaymentInformationViewModel>
	{
		ListView listView;
		Button addCardButton;

		public ListCardsFragment ()
		{
		}

		protected override string ScreenName {
			get {
				return "Payment List Fragment";
			}
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView (inflater, container, savedInstanceState);

			var view = inflater.Inflate (Resource.Layout.ListCards, null);

			listView = view.FindViewById<ListView> (Resource.Id.cardListView);
			addCardButton = view.FindViewById<Button> (Resource.Id.addCardButton);

			ViewModel = new PaymentInformationViewModel ();

			HUDControls.Instance.Show ("Please wait...");

			// This callback both hides the indicator and builds the adapter, so
			// ViewModel.CreditCards is read only after loading has finished.
			ViewModel.LoadCreditCards (() => {
				HUDControls.Instance.Dismiss();
				listView.Adapter = new PaymentListAdapter (this.Activity, ViewModel.CreditCards);
			});

			listView.ItemClick += HandleItemClick;


			addCardButton.Click += (sender, e) => {
				FragmentManager.BeginTransaction()
					.Replace(Resource.Id.content_frame, new NewCardFragment())
					.AddToBackStack("payment")
					.Commit();
			};

			return view;
		}
			
		private void HandleItemClick (object sender, AdapterView.ItemClickEventArgs e) 
		{
			// e.Position indexes the view model's list directly. This matches the row that was
			// tapped because the adapter wraps that same list.
			var card = ViewModel.CreditCards [e.Position];

			FragmentManager.BeginTransaction()
				.Replace(Resource.Id.content_frame, new ShowCardFragment(card))
				.AddToBackStack("payment")
				.Commit();
		}
	}
}
