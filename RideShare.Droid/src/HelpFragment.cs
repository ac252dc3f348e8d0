/*
 * Shows the help menu. OnCreateView inflates the layout, finds three buttons and a version label,
 * and wires the buttons to open the how-it-works activity, start an email to the help address, or
 * run the view model's send-logs command. The label shows the installed package's version name.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using RideShare.Core;

namespace RideShare.Droid
{
	public class HelpFragment : Fragment 
	{
		Button btnHowItWorks;
		Button btnEmailUs;
		Button btnSendLogs;
		TextView txtCurrentVersion;
		HelpViewModel viewModel = new HelpViewModel();

		public HelpFragment()
		{

		}


		void AssignViews(View view)
		{
			btnHowItWorks = view.FindViewById<Button>(Resource.Id.HelpHowItWorks);
			btnEmailUs = view.FindViewById<Button>(Resource.Id.HelpEmailUs);
			btnSendLogs = view.FindViewById<Button>(Resource.Id.HelpSendLogs);
			txtCurrentVersion= view.FindViewById <TextView> (Resource.Id.versionText);
		}




		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			RideShareApplication.currentActivity = Activity;
			// Inflated with a null root, so the layout's root parameters are not applied against
			// the container.
			View view = inflater.Inflate(Resource.Layout.MenuHelp, null);


			AssignViews(view);

			btnHowItWorks.Click +=  (sender, e) => {
				Activity.StartActivity(typeof(HowItWorksActivity));
			};

			btnEmailUs.Click +=  (sender, e) => {
				var email = new Intent(Android.Content.Intent.ActionSend);
				// ExtraEmail takes an array of recipients; here it holds just the address from the
				// help_email string resource.
				email.PutExtra(Android.Content.Intent.ExtraEmail, new string[]{GetString(Resource.String.help_email)});

				// The message/rfc822 type limits the intent to apps that handle email.
				email.SetType("message/rfc822");
				StartActivity(email);
			};
			btnSendLogs.Click +=  (sender, e) => viewModel.SendLogsCommand.Execute(null).Subscribe();
			// Fills the currentAppVersion format string with the version name from the package
			// manager.
			txtCurrentVersion.Text = GetString (Resource.String.currentAppVersion , Activity.PackageManager.GetPackageInfo (Activity.PackageName, 0).VersionName);

			return view;
		}
	}
}
