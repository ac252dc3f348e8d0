// Stands in for the Facebook SDK 3.x binding (Xamarin.Facebook): a plain sign-in service. Tapping the LoginButton
// opens a session for the device's account (FACEBOOK_ID, FACEBOOK_FIRST_NAME, FACEBOOK_LAST_NAME, else the test
// account 1000001 Alex Rider) with a fresh token; share and feed dialogs are recorded as outside intents.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Facebook.Model;

namespace Xamarin.Facebook
{
    public enum SessionState { Created, Opening, Opened, OpenedTokenUpdated, ClosedLoginFailed, Closed }

    public enum SessionLoginBehavior { SsoWithFallback, SsoOnly, SuppressSso }

    public class Session : Java.Lang.Object
    {
        internal IGraphUser User;

        Session() { }

        public static Session ActiveSession { get; private set; }

        /// <summary>The active session if it is open, else null.</summary>
        public static Session OpenActiveSessionFromCache(Context context) => ActiveSession is { IsOpened: true } s ? s : null;

        public bool IsOpened { get; private set; }

        public string AccessToken { get; private set; }

        /// <summary>
        /// Only these two values change here and no status callback runs, where the Facebook SDK
        /// closes the session, clears its token cache and notifies the session's callbacks.
        /// </summary>
        public void CloseAndClearTokenInformation()
        {
            IsOpened = false;
            AccessToken = null;
        }

        public interface IStatusCallback
        {
            void Call(Session session, SessionState state, Java.Lang.Exception exception);
        }

        /// <summary>Signs the device's account in: a new open session with a fresh token becomes the active one.</summary>
        internal static Session Open()
        {
            string Env(string name, string fallback) => Environment.GetEnvironmentVariable(name) is { Length: > 0 } v ? v : fallback;
            return ActiveSession = new Session
            {
                IsOpened = true,
                AccessToken = Guid.NewGuid().ToString("N"),
                User = new GraphUser
                {
                    Id = Env("FACEBOOK_ID", "1000001"),
                    FirstName = Env("FACEBOOK_FIRST_NAME", "Alex"),
                    LastName = Env("FACEBOOK_LAST_NAME", "Rider"),
                },
            };
        }
    }

    public class UiLifecycleHelper : Java.Lang.Object
    {
        /// <summary>
        /// The activity and callback are ignored and every method below is empty in this stub,
        /// where the SDK's helper passes session changes to the callback and login results back to
        /// the session.
        /// </summary>
        public UiLifecycleHelper(Activity activity, Session.IStatusCallback callback) { }

        public void OnCreate(Bundle savedInstanceState) { }
        public void OnResume() { }
        public void OnPause() { }
        public void OnSaveInstanceState(Bundle outState) { }
        public void OnDestroy() { }
        public void OnActivityResult(int requestCode, int resultCode, Intent data) { }
        public void TrackPendingDialogCall(Xamarin.Facebook.Widget.FacebookDialog.PendingCall pendingCall) { }
    }

    public class Response : Java.Lang.Object { }

    public class Request : Java.Lang.Object
    {
        public interface ICallback
        {
            void OnCompleted(Response response);
        }
    }

    public class FacebookException : Java.Lang.Exception { }

    public class FacebookOperationCanceledException : FacebookException { }
}

namespace Xamarin.Facebook.Model
{
    public interface IGraphUser
    {
        string Id { get; }
        string FirstName { get; }
        string LastName { get; }
    }

    internal sealed class GraphUser : Java.Lang.Object, IGraphUser
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}

namespace Xamarin.Facebook.Widget
{
    /// <summary>A tap signs in (status callback Opened, then the user info), or signs out when a session is open.</summary>
    public class LoginButton : Android.Widget.Button
    {
        public LoginButton(Context context) : base(context) { Refresh(); }

        public Session.IStatusCallback SessionStatusCallback { get; set; }

        public IUserInfoChangedCallback UserInfoChangedCallback { get; set; }

        public SessionLoginBehavior LoginBehavior { get; set; }

        public void SetFragment(Android.Support.V4.App.Fragment fragment) { }

        /// <summary>
        /// Read permissions are ignored in this stub.
        /// </summary>
        public void SetReadPermissions(params string[] permissions) { }

        public interface IUserInfoChangedCallback
        {
            void OnUserInfoFetched(IGraphUser user);
        }

        void Refresh() => Text = Session.ActiveSession is { IsOpened: true } ? "Log out" : "Log in with Facebook";

        internal override void PerformClick()
        {
            base.PerformClick();
            var session = Session.ActiveSession;
            var opened = session is not { IsOpened: true };
            if (opened)
                session = Session.Open();
            else
                session.CloseAndClearTokenInformation();
            Refresh();
            Android.OS.UiLoop.Post(() =>
            {
                SessionStatusCallback?.Call(session, opened ? SessionState.Opened : SessionState.Closed, null);
                Android.OS.UiLoop.Post(() => UserInfoChangedCallback?.OnUserInfoFetched(opened ? session.User : null));
            });
        }
    }

    public class ProfilePictureView : Android.Views.ViewGroup
    {
        public ProfilePictureView(Context context) : base(context) { }

        /// <summary>
        /// The id is only stored and no picture is loaded, unlike the SDK view, which downloads it.
        /// </summary>
        public string ProfileId { get; set; }
    }

    public class PickerFragment : Android.Support.V4.App.Fragment
    {
        public interface IOnErrorListener
        {
            void OnError(PickerFragment fragment, FacebookException error);
        }
    }

    public class FacebookDialog : Java.Lang.Object
    {
        readonly string link;

        FacebookDialog(string link) { this.link = link; }

        public enum ShareDialogFeature { ShareDialog }

        /// <summary>False: the stand-in device has no Facebook app, so the app falls back to the feed dialog.</summary>
        public static bool CanPresentShareDialog(Context context, params ShareDialogFeature[] features) => false;

        public PendingCall Present()
        {
            ActivityStack.RecordOutside(new Intent("com.facebook.share").PutExtra("link", link));
            return new PendingCall();
        }

        public class PendingCall : Java.Lang.Object { }

        public class ShareDialogBuilder : Java.Lang.Object
        {
            string link;

            public ShareDialogBuilder(Activity activity) { }

            public ShareDialogBuilder SetLink(string link) { this.link = link; return this; }

            public FacebookDialog Build() => new FacebookDialog(link);
        }
    }

    /// <summary>The feed dialog goes outside the app (recorded); it then completes without error.</summary>
    public class WebDialog : Java.Lang.Object
    {
        readonly Bundle parameters;

        WebDialog(Bundle parameters) { this.parameters = parameters; }

        public event EventHandler<CompleteEventArgs> Complete;

        public void Show()
        {
            var intent = new Intent("com.facebook.feed");
            foreach (var p in parameters?.Values ?? new System.Collections.Generic.Dictionary<string, object>())
                intent.PutExtra(p.Key, p.Value as string);
            ActivityStack.RecordOutside(intent);
            // Completion always brings an empty Bundle and no error here, so the app never sees a
            // post id or a cancellation, both of which the SDK reports.
            Android.OS.UiLoop.Post(() => Complete?.Invoke(this, new CompleteEventArgs(new Bundle(), null)));
        }

        public class CompleteEventArgs : EventArgs
        {
            internal CompleteEventArgs(Bundle values, FacebookException error)
            {
                Values = values;
                Error = error;
            }

            public Bundle Values { get; }

            public FacebookException Error { get; }
        }

        public class FeedDialogBuilder : Java.Lang.Object
        {
            readonly Bundle parameters;

            public FeedDialogBuilder(Context context, Session session, Bundle parameters) { this.parameters = parameters; }

            public WebDialog Build() => new WebDialog(parameters);
        }
    }
}
