/*
 * Android implementation of IHUDControls that shows progress HUDs, status messages, toasts,
 * alerts, confirmations, text prompts and image popups on the app's current activity. Most display
 * methods first call SetCurrentActivity to refresh the shared activity field from
 * RideShareApplication.currentActivity. They then post their UI work through RunOnUiThread. Each
 * alert-style dialog is stored in the shared alertDialog field, so DismissAlert closes only the
 * latest one. Dismiss closes the AndHUD overlay. Action sheets and ShowImage are not supported and
 * throw.
 */
using System;
using RideShare.Core;
using Android.Content;
using AndroidHUD;
using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace RideShare.Droid
{
    public class DroidHUDControls : IHUDControls
    {
        public Context context;
        /// <summary>
        /// Target of every dialog and HUD. It is only replaced when a non-null current activity is
        /// found, so the last one seen is kept otherwise.
        /// </summary>
        Activity activity;
        /// <summary>
        /// Most recently created dialog. Each alert, confirm, prompt or image popup overwrites it.
        /// </summary>
        AlertDialog alertDialog;

        public DroidHUDControls ()
        {
            // Tries to capture the current activity at construction. It stays null if none is
            // current yet.
            SetCurrentActivity();
        }

        #region IHUDControls implementation

        public void ShowActionSheet (string title, Action<int> completionCallback, string cancelLabel, params string[] other)
        {
            // Always throws NotSupportedException, so Android callers must not request an action
            // sheet.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Show the specified status.
        /// </summary>
        /// <param name="status">Status.</param>
        public void Show (string status = "", float progress = -1, HUDMaskType maskType = HUDMaskType.Black)
        {
            SetCurrentActivity();

            // Progress and maskType are not used here: progress is fixed at -1 and the mask at
            // black. Unlike the other display methods, this one does not post to the UI thread.
            AndHUD.Shared.Show ( activity, status, -1, MaskType.Black );

            Console.WriteLine("Show() FIRED");
        }

        public void Show (string cancelCaption, Action cancelCallback, string status = null, float progress = -1, HUDMaskType maskType = HUDMaskType.Black)
        {
            SetCurrentActivity();
            activity.RunOnUiThread(()=> {
                // cancelCallback is handed to the HUD. cancelCaption is not passed on.
                AndHUD.Shared.Show ( activity, status, -1, MaskType.Black, null, null, true, cancelCallback );
                Console.WriteLine("Show2() FIRED");
            });
        }

        public void ShowContinuousProgress (string status = null, HUDMaskType maskType = HUDMaskType.Black)
        {
            SetCurrentActivity();

            activity.RunOnUiThread(()=> {
                AndHUD.Shared.Show ( activity, status, -1, MaskType.Black );
                Console.WriteLine("ShowContinuousProgress() FIRED");
            });
        }

        public void ShowErrorWithStatus (string status, double timeoutMs = 1000)
        {
            SetCurrentActivity();

            activity.RunOnUiThread(()=> {
                // timeoutMs becomes a TimeSpan, so the default 1000 shows the error for one
                // second.
                AndHUD.Shared.ShowErrorWithStatus ( activity, status, MaskType.Black, TimeSpan.FromMilliseconds(timeoutMs) );
                Console.WriteLine("ShowErrorWithStatus() FIRED");
            });
        }

        public void ShowAlertWithButton (string title, string status, string okLabel, Action callback = null)
        {
            SetCurrentActivity();

            activity.RunOnUiThread( ()=>{
                AlertDialog.Builder dialog = new AlertDialog.Builder (activity);
                dialog.SetIconAttribute(global::Android.Resource.Attribute.AlertDialogIcon);
                dialog.SetTitle(title);
                dialog.SetMessage(status);

                // With a callback, the OK button runs that callback. Without one, it calls
                // DismissAlert to close the dialog.
                if(callback != null){
                    dialog.SetPositiveButton(okLabel, (s, ev)=> {
                        callback.Invoke();
                    });
                }else{
                    dialog.SetPositiveButton(okLabel, (s, ev) => {
                        DismissAlert();
                    });
                }


                // Kept in alertDialog so DismissAlert can close it later.
                alertDialog = dialog.Create();
                alertDialog.Show();
                Console.WriteLine("ShowAlertWithButton() FIRED");
            });
        }

        public void ShowConfirm (string title, string message, string cancelButtonText, string okButtonText, Action canceledAction, Action confirmedAction)
        {
            SetCurrentActivity();

            activity.RunOnUiThread ( ()=>{
                AlertDialog.Builder dialog = new AlertDialog.Builder (activity);
                // The dialog is created first, so title, message and buttons are set on the
                // AlertDialog rather than on the builder.
                alertDialog = dialog.Create();
                alertDialog.SetIconAttribute(global::Android.Resource.Attribute.AlertDialogIcon);
                alertDialog.SetTitle(title);
                alertDialog.SetMessage(message);
                // Not cancelable, so the user has to choose one of the two buttons. canceledAction
                // and confirmedAction must both be non-null, or tapping the matching button
                // throws.
                alertDialog.SetCancelable(false);
                alertDialog.SetButton2(cancelButtonText, delegate(object s, DialogClickEventArgs ev) {
                    canceledAction.Invoke();
                });

                alertDialog.SetButton(okButtonText, delegate(object s, DialogClickEventArgs ev) {
                    confirmedAction.Invoke();
                });
                alertDialog.Show();
                Console.WriteLine("ShowConfirm() FIRED");
            });
        }

        public void ShowSuccessWithStatus (string status, double timeoutMs = 1000)
        {
            SetCurrentActivity();

            activity.RunOnUiThread ( ()=>{
                AndHUD.Shared.ShowSuccessWithStatus ( activity, status, MaskType.Black, TimeSpan.FromMilliseconds(timeoutMs) );
                Console.WriteLine("ShowSuccessWithStatus() FIRED");
            });
        }

        public void ShowToast (string status, bool showToastCentered = true, double timeoutMs = 1000)
        {
            SetCurrentActivity();

            activity.RunOnUiThread ( ()=>{              
                // showToastCentered and timeoutMs are ignored. The toast always uses
                // ToastLength.Short.
                Toast.MakeText ( activity, status, ToastLength.Short).Show();
                Console.WriteLine("ShowToast() FIRED");
            });
        }

        public void ShowPrompt (string title, string message, string cancelButtonText, string okButtonText, Action canceledAction, Action<string> clickedAction)
        {
            SetCurrentActivity();

            activity.RunOnUiThread (delegate {
                LayoutInflater layoutInflater = LayoutInflater.From(activity);
                // Inflates the prompt layout with no parent. Its dialogText EditText supplies the
                // entered string.
                View view = layoutInflater.Inflate(Resource.Layout.cardPromptDialog, null);
                AlertDialog.Builder dialog = new AlertDialog.Builder (activity);
                alertDialog = dialog.Create();
                var etEnteredText = view.FindViewById<EditText> (Resource.Id.dialogText);
                alertDialog.SetIconAttribute(global::Android.Resource.Attribute.AlertDialogIcon);
                alertDialog.SetTitle(title);
                alertDialog.SetView (view);
                alertDialog.SetButton (cancelButtonText, delegate (object s, DialogClickEventArgs ev) {
                    canceledAction.Invoke ();
                });
                alertDialog.SetButton2 (okButtonText, delegate (object s, DialogClickEventArgs ev) {
                    // The text is read at tap time, so clickedAction receives whatever was typed
                    // when OK was pressed.
                    clickedAction.Invoke (etEnteredText.Text);
                });
                alertDialog.Show();
                Console.WriteLine("ShowPrompt() FIRED");
            });
        }

        /// <summary>
        /// Dismiss the loader.
        /// </summary>
        public void Dismiss ()
        {
            // Closes only the AndHUD overlay. Dialogs are closed through DismissAlert.
            AndHUD.Shared.Dismiss(null);
        }

        public void DismissAlert()
        {
            // With no stored dialog this only logs. Any exception from Dismiss is caught and
            // ignored, so callers never see one.
            try{
                if ( alertDialog != null )
                {
                    alertDialog.Dismiss();
                }

            }catch (Exception e ){

            }
            Console.WriteLine("DismissAlert() FIRED");
        }

        #region Current Activity Helpers
        /// <summary>
        /// Copies RideShareApplication.currentActivity into activity only when it is non-null.
        /// Exceptions are caught and ignored. If no activity was ever captured, activity stays null
        /// and the RunOnUiThread calls that follow throw NullReferenceException.
        /// </summary>
        public void SetCurrentActivity()
        {
            try{

                if ( RideShareApplication.currentActivity != null )
                {
                    activity = RideShareApplication.currentActivity;
                }


            }catch (Exception ex){
                // Ignore
            }
        }

        #endregion

        void IHUDControls.ShowImage (string imageUrl, string status, double timeoutMs)
        {
            // Always throws NotSupportedException.
            throw new NotSupportedException ();
        }

        void IHUDControls.ShowPopupImage (string imageUrl)
        {
            SetCurrentActivity();

            activity.RunOnUiThread ( ()=>{
                var image = new ImageView (activity);
                // DroidImageLoader fills the ImageView from imageUrl, and the view is then placed
                // in a new dialog.
                new DroidImageLoader ().GetImageBitmapFromUrl (imageUrl, image);
                alertDialog = new AlertDialog.Builder (activity).Create();
                alertDialog.SetView (image);
                // OK calls DismissAlert, which closes this popup as long as no later dialog has
                // replaced it in alertDialog.
                alertDialog.SetButton ("OK", delegate { DismissAlert(); });
                alertDialog.Show();
            });
        }

        #endregion
    }
}
