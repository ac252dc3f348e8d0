/*
 * Shows the terms of service from a bundled HTML page and lets the user leave through the No
 * button. That button returns Result.Ok with an intent naming NewUserActivity, then finishes the
 * activity. OnStart, OnResume and OnPause each record this activity as
 * RideShareApplication.currentActivity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Webkit;
using Android.Views;
using Android.Widget;
using Android.OS;
using RideShare.Core;

namespace RideShare.Droid
{
	[Activity (Label = "TermsOfServiceActivity")]			
	
	public class TermsOfServiceActivity : Activity
	{
		public TermsOfServiceActivity ()
		{
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.TermsActivity);

			Title = Resources.GetString (Resource.String.TermsOfServiceActivityTitle);

			var termsWeb = FindViewById<WebView> (Resource.Id.TermsWeb);

			var noButton = FindViewById<Button> (Resource.Id.NoButton);

			noButton.Click += (sender, e) => { 

				Intent newIntent = new Intent (this, typeof(NewUserActivity));
				// The result is set before Finish so that the calling activity receives it.
				SetResult (Result.Ok, newIntent);
				Finish();

			};

			termsWeb.LoadUrl ("file:///android_asset/Content/Terms.html");
		}

		protected override void OnResume()
		{
			base.OnResume ();
			RideShareApplication.currentActivity = this;
		}

		protected override void OnPause()
		{
			base.OnPause ();
			RideShareApplication.currentActivity = this;
		}

		protected override void OnStart()
		{
			base.OnStart ();
			RideShareApplication.currentActivity = this;
		}
	}
}
