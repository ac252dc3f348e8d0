/*
 * Exposes share messages cached in AppSettings and fetches them once through User.ShareMessages
 * while a blocking HUD is shown. If the fetch fails, the HUD is dismissed and a dialog offers
 * Cancel, which goes Home, or Retry, which calls GetMessages again, so failures can repeat until
 * success or cancel.
 */
using ReactiveUI;
using RideShare.Core.API;
using RideShare.Core.Models;

using Akavache;
using System.Reactive.Threading.Tasks;

namespace RideShare.Core
{
    public class ShareViewModel
        : ReactiveObject
    {
        public ShareViewModel()
        {
        }

        /// <summary>
        /// Reads straight from AppSettings each time; GetMessages stores into that same setting.
        /// </summary>
        public ShareMessagesJsonEntity ShareMessages
        {
            get
            {
                return AppSettings.ShareMessages;
            }
        }

        public async void GetMessages()
        {
            // Returning early when messages are already cached avoids showing the HUD or
            // refetching.
            if (AppSettings.ShareMessages != null)
                return;

            HUDControls.Instance.Show("Please wait...", -1f, HUDMaskType.Black);

            if (AppSettings.ShareMessages == null)
                new User().ShareMessages(
                    m => 
                    {
                        // The HUD is dismissed before the messages are stored, on the success
                        // path.
                        HUDControls.Instance.Dismiss ();

                        AppSettings.ShareMessages = m;
                    }, 
                    this.OnGetMessagesError);
        }

        private void OnGetMessagesError(RESTError e)
        {
            HUDControls.Instance.Dismiss ();

            HUDControls.Instance.ShowConfirm ("Sorry!", 
                                              "There was an error trying to fetch your referral code, please check your internet connection and try again.", 
                                              "Cancel", 
                                              "Retry", 
                                              () => 
                                              {
                                                  // Cancel leaves for the Home view with an empty
                                                  // parameter.
                                                  App.Instance.GoToView("Home", string.Empty);
                                              },
                                              () =>
                                              {
                                                  // Retry re-enters GetMessages, which shows the HUD
                                                  // again and returns early if messages have arrived
                                                  // meanwhile.
                                                  this.GetMessages();
                                              });
        }
    }
}
