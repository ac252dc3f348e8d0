/*
 * Builds the pages of the login pager: three fragments that each just inflate a fixed layout, and
 * one that hosts the Facebook login button. The Facebook fragment attaches its status and
 * user-info callbacks to the button in OnCreateView, and passes its lifecycle events and activity
 * results on to a UiLifecycleHelper. Once the button reports a fetched profile, the fragment keeps
 * the user, saves the name to shared settings, shows a HUD and starts the shared login with the
 * active session's token and the user's id. Small Java.Lang.Object wrappers turn Facebook's Java
 * callback interfaces into calls on the fragment or on delegates.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using RideShare.Droid.Activities;
using ReactiveUI;
using Xamarin.Facebook;
using Xamarin.Facebook.Widget;
using Xamarin.Facebook.Model;

namespace RideShare.Droid
{
	/// <summary>
	/// Static info page with no state beyond its inflated layout; the pager adapter creates it for
	/// position 2 and for any unknown position.
	/// </summary>
	public class LoginPage00Fragment : Android.Support.V4.App.Fragment
    {
		/// <summary>
		/// Android re-creates fragments through a public parameterless constructor, so any setup
		/// must not depend on constructor arguments.
		/// </summary>
		public LoginPage00Fragment() {
		}

		public override void OnCreate (Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			// attachToRoot is false because the pager adds the returned view itself; container
			// only supplies the layout parameters.
			return inflater.Inflate(Resource.Layout.LoginPage00, container, false);
		}
	}

	/// <summary>
	/// Static info page created by the pager adapter for position 3.
	/// </summary>
	public class LoginPage01Fragment : Android.Support.V4.App.Fragment
    {
		public LoginPage01Fragment() {
		}

		public override void OnCreate (Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.LoginPage01, container, false);
		}
	}

    /// <summary>
    /// Static info page created by the pager adapter for position 4.
    /// </summary>
    public class LoginPage02Fragment : Android.Support.V4.App.Fragment
    {
		public LoginPage02Fragment() {
		}

		public override void OnCreate (Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.LoginPage02, container, false);
		}
	}

    public class LoginPageFacebookFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// The Facebook widget calls back through Java interfaces, so the callbacks wrap the
        /// fragment in Java.Lang.Object subclasses.
        /// </summary>
        private class FacebookUserInfoChangedCallback : Java.Lang.Object, LoginButton.IUserInfoChangedCallback
        {
            /// <summary>
            /// The callback holds a strong reference to the fragment, which keeps the fragment
            /// alive for as long as the button holds the callback.
            /// </summary>
            private LoginPageFacebookFragment owner;
            public FacebookUserInfoChangedCallback(LoginPageFacebookFragment owner) {
                this.owner = owner;
            }
                    
            public void OnUserInfoFetched(IGraphUser user) {
                // A null user is ignored, so login starts only once the profile has been fetched.
                if (user != null) {
                    // The user is stored before UpdateUI and ProcessFacebookUser run, so both see
                    // the fetched profile.
                    owner.user = user;
                    owner.UpdateUI();
                    owner.ProcessFacebookUser(user);
                }
            }
        }

        private class FacebookStatusCallback : Java.Lang.Object, Session.IStatusCallback
        {
            private LoginPageFacebookFragment owner;
            public FacebookStatusCallback(LoginPageFacebookFragment owner) {
                this.owner = owner;
            }

            public void Call(Session session, SessionState state, Java.Lang.Exception exception) {
                // The session is kept from the callback rather than read again from
                // Session.ActiveSession.
                owner.session = session;
                // The exception, if any, is passed along as is; OnSessionStateChange only
                // refreshes the UI.
                owner.OnSessionStateChange(session, state, exception);
            }
        }

        /// <summary>
        /// Adapts a C# delegate to Request.ICallback so that a Graph request's completion can run a
        /// lambda.
        /// </summary>
        private class RequestCallback : Java.Lang.Object, Request.ICallback {
            private Action<Response> action;

            public RequestCallback(Action<Xamarin.Facebook.Response> action) {
                this.action = action;
            }

            public void OnCompleted(Response response) {
                action(response);
            }
        }

        /// <summary>
        /// Adapts a C# delegate to the picker's error listener; p0 is the picker raising the error
        /// and p1 the exception.
        /// </summary>
        private class ErrorListener : Java.Lang.Object, Xamarin.Facebook.Widget.PickerFragment.IOnErrorListener {
            private Action<Xamarin.Facebook.Widget.PickerFragment, FacebookException> action;

            public ErrorListener(Action<Xamarin.Facebook.Widget.PickerFragment, FacebookException> action) {
                this.action = action;
            }

            public void OnError(Xamarin.Facebook.Widget.PickerFragment p0, FacebookException p1) {
                action(p0, p1);
            }
        }

        /// <summary>
        /// Created in OnCreate; every lifecycle override below dereferences it, so they rely on
        /// OnCreate having run first.
        /// </summary>
        private UiLifecycleHelper uiHelper;
        /// <summary>
        /// Null until OnUserInfoFetched delivers a non-null profile.
        /// </summary>
        private IGraphUser user;
        /// <summary>
        /// Last session reported through FacebookStatusCallback.
        /// </summary>
        private Session session;
        private Session.IStatusCallback statusCallback;

        public LoginPageFacebookFragment() {
        }

        public override void OnCreate (Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate (savedInstanceState);

            // UiLifecycleHelper must get every lifecycle call below so that the Facebook session
            // follows this fragment's state.
            this.uiHelper = new UiLifecycleHelper(this.Activity, this.statusCallback);
            this.uiHelper.OnCreate(savedInstanceState);
        }

        public override void OnResume() {
            base.OnResume();
            var activeSession = Session.ActiveSession;
            this.uiHelper.OnResume();
        }

        public override void OnPause() {
            base.OnPause();
            this.uiHelper.OnPause();
        }

        public override void OnSaveInstanceState(Android.OS.Bundle state) {
            base.OnSaveInstanceState(state);
            this.uiHelper.OnSaveInstanceState(state);
        }

        public override void OnDestroy() {
            base.OnDestroy();
            this.uiHelper.OnDestroy();
        }

        /// <summary>
        /// The login result from the Facebook activity or app reaches the session only through this
        /// forwarding.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data) {
            base.OnActivityResult(requestCode, resultCode, data);
            this.uiHelper.OnActivityResult(requestCode, resultCode, data);
        }

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.LoginPageFacebook, container, false);
            // The LoginPageFacebook layout must contain loginButton; otherwise FindViewById
            // returns null and the next call throws.
            var authButton = view.FindViewById<LoginButton>(Resource.Id.loginButton);

            // Ties the button to this fragment so login results come back to this fragment's
            // OnActivityResult.
            authButton.SetFragment(this);

            // New callback instances are made each time the view is created, replacing any that
            // were attached to an earlier view.
            authButton.SessionStatusCallback = new FacebookStatusCallback(this);
            authButton.UserInfoChangedCallback = new FacebookUserInfoChangedCallback(this);

            // The read permissions requested at login come from the shared AppSettings.
            authButton.SetReadPermissions(RideShare.Core.AppSettings.FacebookPermissions);
            // Uses the installed Facebook app for single sign-on when possible, otherwise a web
            // dialog.
            authButton.LoginBehavior = SessionLoginBehavior.SsoWithFallback;

            return view;
        }

        /// <summary>
        /// Stores the user's names in the shared settings, shows a blocking HUD, then hands the
        /// session token and Facebook id to the shared login.
        /// </summary>
        public void ProcessFacebookUser(IGraphUser user) {
            // Save the Facebook info to the user
            var userObj = new Core.Models.FacebookUserEntity();
            userObj.FirstName = user.FirstName;
            userObj.LastName = user.LastName;
            // Only the first and last name are saved here; the Facebook id goes straight to
            // LoginUser below.
            RideShare.Core.AppSettings.FacebookUserInfo = userObj;

            // The token is read from Session.ActiveSession, not from the session field set by the
            // status callback.
            var currentSession = Session.ActiveSession;
            RideShare.Core.HUDControls.Instance.Show("Logging in...", -1, RideShare.Core.HUDMaskType.Black);
            RideShare.Core.App.Instance.LoginUser(currentSession.AccessToken, user.Id);
        }

        private void OnSessionStateChange(Session session, SessionState state, Exception exception) {
            // State and exception are not acted on here; a state change only refreshes the UI.
            this.UpdateUI();
        }

        private void UpdateUI() {
            var session = Session.ActiveSession;
            // A session counts as usable only when it exists and is open; a closed or
            // still-opening session gives false.
            var enableButtons = session != null && session.IsOpened;
        }
    }
}
