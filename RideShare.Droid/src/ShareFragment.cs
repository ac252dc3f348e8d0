/*
 * Lets the user share promotional text through Facebook, Twitter, SMS or email. OnCreate creates
 * the ShareViewModel and a Facebook UiLifecycleHelper, and OnCreateView asks the view model for
 * the share messages and wires one click handler per button. The Twitter, SMS and email handlers
 * do nothing while ShareMessages is null. Facebook uses the native share dialog when it can be
 * presented and falls back to the web feed dialog otherwise.
 */
using System;

using Android.OS;
using Android.Views;

using RideShare.Core;
using ReactiveUI;
using Android.Widget;

using Xamarin.Facebook.Widget;
using Xamarin.Facebook;
using Android.App;
using Android.Content;
using Android.Graphics;

using Uri = Android.Net.Uri;


namespace RideShare.Droid
{
	public class ShareFragment : BaseFragment<ShareViewModel>
    {

        protected override string ScreenName { get { return "Share Fragment"; } }

        ImageButton facebookShareButton;
        ImageButton twitterShareButton;

        Button smsShareButton;
        Button emailShareButton;

		Typeface tf = Typeface.CreateFromAsset(Application.Context.Assets, "fonts/Montserrat-Bold.ttf");


		/// <summary>
		/// Created in OnCreate with the hosting activity; it tracks Facebook dialog calls started
		/// from this fragment.
		/// </summary>
		UiLifecycleHelper uiHelper;

		public ShareFragment ()
		{
			
        }
		
		public override void OnCreate (Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			ViewModel = new ShareViewModel ();

			uiHelper = new UiLifecycleHelper(Activity, null);
			uiHelper.OnCreate(savedInstanceState); 

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Inflated against the container without attaching, so the container's layout params
            // apply and the fragment manager adds the view.
            View view = inflater.Inflate(Resource.Layout.ShareFragment, container, false);

            facebookShareButton = view.FindViewById<ImageButton>(Resource.Id.facebookShareButton);
            twitterShareButton = view.FindViewById<ImageButton>(Resource.Id.twitterShareButton);

            smsShareButton = view.FindViewById<Button>(Resource.Id.smsShareButton);
            emailShareButton = view.FindViewById<Button>(Resource.Id.emailShareButton);

        
			// Fills ViewModel.ShareMessages, which the click handlers below read.
			ViewModel.GetMessages ();
           
			facebookShareButton.Click +=  (sender, e) =>
			{

				if (FacebookDialog.CanPresentShareDialog(Activity, FacebookDialog.ShareDialogFeature.ShareDialog))
				{
					var shareDialog = new FacebookDialog.ShareDialogBuilder(Activity)
						.SetLink(null)
						.Build();

					// Tracking the pending call lets the helper route the dialog's result back
					// through its lifecycle handling.
					uiHelper.TrackPendingDialogCall(shareDialog.Present());
				}
				else 
				{
					PublishFeedDialog ();
				}
			};

			twitterShareButton.Click += (sender, e) =>
			{
				
				if (ViewModel.ShareMessages == null)
				{
					return;
				}

				try
				{

					var  tweetIntent = new Intent(Intent.ActionSend);
					// Limits the intent to the Twitter app; if that app cannot handle it,
					// StartActivity throws and the catch block opens the web intent instead.
					tweetIntent.SetPackage("com.twitter.android");
					tweetIntent.SetType("text/plain");

					tweetIntent.PutExtra(Intent.ExtraText, ViewModel.ShareMessages.Twitter );

					StartActivity (tweetIntent);
				}
				catch (Exception ex) 
				{
					// The tweet text is URL-encoded into the text query parameter, and the page
					// opens in whatever app handles the link.
					var uri = Uri.Parse("https://twitter.com/intent/tweet?text=" + Uri.Encode(ViewModel.ShareMessages.Twitter));
					var intent = new Intent (Intent.ActionView);
					intent.SetData (uri);

					StartActivity (intent);
				}
			};

			smsShareButton.Click += (sender, e) =>
			{
			
				if (ViewModel.ShareMessages == null)
				{
					return;
				}

				// An empty smsto: address opens the SMS composer with no recipient, and the
				// sms_body extra pre-fills the message.
				var uri = Uri.Parse ("smsto:");
				var intent = new Intent (Intent.ActionSendto, uri);

				intent.PutExtra ("sms_body", ViewModel.ShareMessages.SMS);

				StartActivity (intent);
			};

			emailShareButton.Click += (sender, e) =>
			{

				if (ViewModel.ShareMessages == null)
				{
					return;
				}

				var email = new Intent(Intent.ActionSend);

				email.PutExtra(Intent.ExtraEmail, new string[] { "person1@mail.example", "person2@mail.example", });
				email.PutExtra(Intent.ExtraSubject, "Ride Surfing");
				email.PutExtra(Intent.ExtraText,  ViewModel.ShareMessages.Email);

				// The message/rfc822 type narrows the apps offered to those that handle email.
				email.SetType("message/rfc822");

				StartActivity(email);
			};

			return view;
		}

		private void PublishFeedDialog()
		{
			Bundle feedParams = new Bundle();
			feedParams.PutString ("link", null);
			feedParams.PutString ("description", ViewModel.ShareMessages.Facebook);

			var session = Session.OpenActiveSessionFromCache(Activity); 

			// The session comes from the cache and is passed as is to the feed dialog builder.
			var feedDialog = (new WebDialog.FeedDialogBuilder (Activity, session, feedParams)).Build ();
			feedDialog.Complete += ((object sender, WebDialog.CompleteEventArgs e) =>
				{
					// Picks one toast per outcome: no error means posted, a cancellation exception
					// means the user backed out, and anything else is reported as an error.
					if (e.Error == null)
					{
						Toast.MakeText(Activity , "Posted story.", ToastLength.Short).Show();
					}
					else if (e.Error is FacebookOperationCanceledException)
					{
						Toast.MakeText(Activity , "Publish cancelled.", ToastLength.Short).Show();
					}
					else
					{
						Toast.MakeText(Activity , "Error posting story.", ToastLength.Short).Show();
					}
				});
			feedDialog.Show();
		}
    }
}
