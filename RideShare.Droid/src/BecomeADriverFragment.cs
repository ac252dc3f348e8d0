/*
 * Shows a driver application form with two spinners filled from string-array resources and two
 * text fields. On Apply, it copies the selections and the text into the view model and runs the
 * view model's apply command. The view model is created in the constructor, so it already exists
 * when OnCreateView wires the button handler to it.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using RideShare.Core;

namespace RideShare.Droid
{
    public class BecomeADriverFragment : BaseFragment<BecomeADriverViewModel>
    {
        View mainView;
        EditText edModelCar, edAbout;
        Button btnApply;
        Spinner howDidYouHearSpinner, citySpinner;

        public BecomeADriverFragment()
        {
            ViewModel = new BecomeADriverViewModel();
        }

        protected override string ScreenName
        {
            get { return "Become A Driver"; }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout is inflated with a null parent, so layout parameters that would come from
            // a container are not applied to the root view.
            mainView = inflater.Inflate(Resource.Layout.BecomeADriver, null);
            // currentActivity is set here before the next lines set the title through it; the
            // drawer adapter and DriverMode read this shared static to reach the activity and its
            // UI thread.
            RideShareApplication.currentActivity = this.Activity;
            howDidYouHearSpinner = mainView.FindViewById<Spinner>(Resource.Id.edHowDidUHear);
            citySpinner = mainView.FindViewById<Spinner>(Resource.Id.edCity);
            edModelCar = mainView.FindViewById<EditText>(Resource.Id.edModeCar);
            edAbout = mainView.FindViewById<EditText>(Resource.Id.edAbout);
            btnApply = mainView.FindViewById<Button>(Resource.Id.btnApply);

            RideShareApplication.currentActivity.ActionBar.Title = "BECOME A DRIVER";

            // Both adapters use the platform's simple spinner layouts, and the item order comes
            // from the resource arrays, so the first entry of each array is selected until the
            // user changes it.
            var howDidYouHearAdapter = ArrayAdapter.CreateFromResource(this.Activity, Resource.Array.HowDidUHear, Android.Resource.Layout.SimpleSpinnerItem);
            howDidYouHearAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            howDidYouHearSpinner.Adapter = howDidYouHearAdapter;
            var cityAdapter = ArrayAdapter.CreateFromResource(this.Activity, Resource.Array.cities, Android.Resource.Layout.SimpleSpinnerItem);
            cityAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            citySpinner.Adapter = cityAdapter;

            btnApply.Click += (sender, e) =>
            {
                // SelectedItem is converted with ToString, so the view model receives the display
                // text of each chosen entry rather than its position.
                ViewModel.HowDidYouHear = howDidYouHearSpinner.SelectedItem.ToString();
                ViewModel.City = citySpinner.SelectedItem.ToString();
                ViewModel.CarInfo = edModelCar.Text;
                ViewModel.DriverInfo = edAbout.Text;
                // The observable returned by Execute is subscribed with no handlers, so results
                // and errors from the apply command are not observed here.
                ViewModel.ApplyCommand.Execute(null).Subscribe();
            };

            return mainView;
        }
    }

}
