/*
 * Shows a place search screen that is opened with a search term and a latitude/longitude in its
 * intent extras. It returns the place the user picks through the same three extra keys. The view
 * model is seeded from the incoming extras and then searched. Its ReloadData event swaps in a new
 * list adapter for each result set. A tap on a row either returns the row's coordinates at once or
 * first fetches place details. Cancel and the Up button both finish with Result.Canceled and an
 * empty intent.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using static LanreLix.Core.LanreLixSDK;
using ReactiveUI;
using RideShare.Core;
using RideShare.Core.Models;
using RideShare.Droid.Activities;
using System.Reactive;
using System.Reactive.Linq;

namespace RideShare.Droid
{
	[Activity (Label = "Address Resolution")]
	public class AddressResolutionActivity : BaseActivity<AddressResolutionViewModel>
	{
		private ListView listView;
		private SearchView searchView;
		private Button cancelButton;
		public AddressResolutionActivity ()
		{
			ViewModel = new AddressResolutionViewModel ();
		}

		/// <summary>
		/// Callers use these keys to build the launch intent and to read the result intent.
		/// </summary>
		public static string LatitudeExtra {
			get {
				return "RideShare.Droid.AddressResolutionActivity.Latitude";
			}
		}


		public static string LongitudeExtra {
			get {
				return "RideShare.Droid.AddressResolutionActivity.Longitude";
			}
		}

		public static string SearchTermExtra {
			get {
				return "RideShare.Droid.AddressResolutionActivity.SearchTerm";
			}
		}

		protected override string ScreenName {
			get {
				return "Address Resolution";
			}
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.AddressResolutionLayout);
			// A missing extra falls back to 0, so a launch without coordinates searches around (0,
			// 0).
			ViewModel.SearchLocation = new Location (
				this.Intent.GetDoubleExtra (LatitudeExtra, 0f),
				this.Intent.GetDoubleExtra (LongitudeExtra, 0f));

			ViewModel.SearchTerms = this.Intent.GetStringExtra (SearchTermExtra);
			listView = FindViewById<ListView> (Resource.Id.listView);
			searchView = FindViewById<SearchView> (Resource.Id.addressSearch);
			cancelButton = FindViewById<Button> (Resource.Id.cancelButton);

			// The handler is attached before Search is called, so results raised during Search
			// still reach the list.
			ViewModel.ReloadData += ReloadData;
			ViewModel.Search ();

			cancelButton.Click += delegate {
				SetResult (Result.Canceled, new Intent ());
				this.Finish ();
			};

			searchView.SetQueryHint(ViewModel.SearchTerms);
			searchView.RequestFocus();

			// Hides the SearchView's built-in magnifier icon by looking up its platform id by
			// name, then giving it zero size and Gone visibility.
			int searchImgId = this.Resources.GetIdentifier("android:id/search_mag_icon", null, null);
			ImageView v = (ImageView) searchView.FindViewById(searchImgId);
			v.LayoutParameters = new LinearLayout.LayoutParams(0, 0);    
			v.Visibility = ViewStates.Gone;

			// Typing only updates SearchTerms; no search is started from this handler.
			searchView.QueryTextChange += (sender, e) => {
				ViewModel.SearchTerms = e.NewText;
			};

			listView.ItemClick += HandleItemClick;


			this.ActionBar.SetDisplayHomeAsUpEnabled (true);
			this.ActionBar.SetHomeButtonEnabled (true);
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			if (item.ItemId == Android.Resource.Id.Home) {
				SetResult (Result.Canceled, new Intent ());
				this.Finish ();
				return true;
			}
			return base.OnOptionsItemSelected (item);
		}

		void HandleItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
			// Reads the raw row object from whichever adapter type ReloadData last installed. A
			// separator row matches neither type check below, so tapping a header does nothing.
			var item = !(listView.Adapter is AddressResolutionListAdapter<GooglePlaceAutocompleteResult>)?(listView.Adapter as AddressResolutionListAdapter<GooglePlaceSearchResult>).GetItemXamarin(e.Position): (listView.Adapter as AddressResolutionListAdapter<GooglePlaceAutocompleteResult>).GetItemXamarin(e.Position);
			var resultIntent = new Intent();
			resultIntent.PutExtra("toggleMapObservers", false);

			if(item.GetType() == typeof(GooglePlaceAutocompleteResult))
			{
				var typedItem = item as GooglePlaceAutocompleteResult;
				ViewModel.SelectedGooglePlace = typedItem;
				HUDControls.Instance.Show("Please wait...");

				Logger.Info ("Calling PlacesService for details");
				// PlaceDetails reports back through callbacks. The activity finishes only on
				// success. On error it stays open with an alert, so the user can tap the row
				// again.
				PlacesService.Instance.PlaceDetails (typedItem.Reference,  (GooglePlaceDetails p) => {

					Logger.Info ("Place detail return ok");
					ViewModel.SelectedGooglePlace.Location = new Location (p.Latitude, p.Longitude);
					HUDControls.Instance.Dismiss();

					resultIntent.PutExtra (SearchTermExtra, typedItem.Name);
					resultIntent.PutExtra (LatitudeExtra, p.Latitude);
					resultIntent.PutExtra (LongitudeExtra, p.Longitude);

					SetResult (Result.Ok, resultIntent);
					this.Finish ();
				}, (RESTError error) => {
					Logger.Error ("Place detail error: {0}", error.errorMessage);
					HUDControls.Instance.Dismiss();
					HUDControls.Instance.ShowAlertWithButton("Error", "Error fetching place information, please try again", "OK");
				});
			}
			else if(item.GetType() == typeof(GooglePlaceSearchResult))
			{
				var typedItem = item as GooglePlaceSearchResult;
				ViewModel.SelectedGooglePlace = typedItem;

				// Only this branch records the activity as RideShareApplication.currentActivity.
				RideShareApplication.currentActivity = this;
				ViewModel.SelectedGooglePlace.Location = new Location (
					typedItem.Location.Latitude,
					typedItem.Location.Longitude);


				// The returned term joins name and address, giving for example "Name - Address".
				resultIntent.PutExtra (SearchTermExtra, string.Format("{0} - {1}", typedItem.Name, typedItem.Address));
				resultIntent.PutExtra (LatitudeExtra, typedItem.Location.Latitude);
				resultIntent.PutExtra (LongitudeExtra, typedItem.Location.Longitude);

				SetResult (Result.Ok, resultIntent);
				this.Finish ();
			}




		}

		/// <summary>
		/// The check is on the exact type. Any argument type other than PlacesSearchResultEventArgs
		/// is cast as autocomplete results. Each reload builds a fresh adapter, with DataAddr rows
		/// under the first header and DataPlaces rows under the second.
		/// </summary>
		void ReloadData (object sender, PlacesEventArgs e)
		{
			if (e.GetType () == typeof(PlacesSearchResultEventArgs)) {
				var dataPlaces = (e as PlacesSearchResultEventArgs).DataPlaces;
				var dataAddr = (e as PlacesSearchResultEventArgs).DataAddr;

				listView.Adapter = new AddressResolutionListAdapter<GooglePlaceSearchResult> (this, dataAddr, dataPlaces);
			}
			else
			{
				var dataPlaces = (e as PlacesAutocompleteEventArgs).DataPlaces;
				var dataAddr = (e as PlacesAutocompleteEventArgs).DataAddr;

				listView.Adapter = new AddressResolutionListAdapter<GooglePlaceAutocompleteResult> (this, dataAddr, dataPlaces);
			}
		}


	}

}
