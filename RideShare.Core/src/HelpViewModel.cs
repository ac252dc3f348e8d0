/*
 * Sends the phone's saved logs to the server when the user runs SendLogsCommand, with a wait
 * indicator and alerts for the outcome. SendLogs fetches the logs through SaveLogDispatcher's
 * callback and, when any exist, wraps them in a SendLogsJsonEntity for SendLogsToAPI. That method
 * shows the wait HUD and posts through a fresh Driver. On success it clears the log registry and
 * thanks the user. On failure it offers Cancel or Retry, and Retry starts again from SendLogs.
 */
using System;
using System.Linq;

using Newtonsoft.Json;

using ReactiveUI;
using System.Reactive;

using LanreLix.Core;

using RideShare.Core.API;
using RideShare.Core.Models;

namespace RideShare.Core
{
    public class HelpViewModel : ReactiveObject
    {
        public ReactiveCommand<object, Unit> SendLogsCommand;

        public HelpViewModel()
        {
            // The command's parameter reaches SendLogs as sender and is not read there.
            this.SendLogsCommand = ReactiveCommand.Create<object>(SendLogs);
        }

        private void SendLogs(object sender)
        {
            // Everything after the fetch runs inside this callback, so the send starts only once
            // FetchLogs hands back the logs.
            SaveLogDispatcher.FetchLogs(l => 
            {
                // With no logs, the same thank-you shows as after a sent report, and no request
                // goes out.
                if (l.Count() == 0)
                {
                    HUDControls.Instance.ShowAlertWithButton ("Thank you", 
                                                              "Our support team will use the information sent to improve RideSurfing", 
                                                              "OK", 
                                                              null);
                    return;
                }

                // The fetched logs are wrapped in the JSON entity here, and SendLogsToAPI takes
                // the entity and does no fetching of its own.
                this.SendLogsToAPI (new SendLogsJsonEntity (l));
            });
        }

        private void SendLogsToAPI(SendLogsJsonEntity logs)
        {
            // The wait HUD stays up until one of the two Driver callbacks below dismisses it.
            HUDControls.Instance.Show("Please wait...", -1f, HUDMaskType.Clear);

            // A new Driver is created on every send and every retry.
            new Driver().SendLogs(logs, 
                                                     s =>
                                                     {
                                                         // The log registry is cleared only after the server
                                                         // accepts the logs, so a failed send leaves them for
                                                         // Retry.
                                                         SaveLogDispatcher.ResetLogRegistry();
                                                         
                                                         // Dismissing first in both branches clears the wait
                                                         // HUD before the alert or confirm is shown.
                                                         HUDControls.Instance.Dismiss();
                                                         HUDControls.Instance.ShowAlertWithButton ("Thank you", 
                                                                                                   "Our support team will use the information sent to improve RideSurfing", 
                                                                                                   "OK", 
                                                                                                   null);
                                                     },
                                                     e =>
                                                     {
                                                         HUDControls.Instance.Dismiss ();

                                                         // Cancel does nothing, so the logs stay in the
                                                         // registry and a later SendLogsCommand sends them
                                                         // again.
                                                         HUDControls.Instance.ShowConfirm ("Oops!", 
                                                                                           "There was an error trying to send your phone logs, please check your internet connection", 
                                                                                           "Cancel", 
                                                                                           "Retry", 
                                                                                           () => 
                                                                                           {
                                                                                           },
                                                                                           () =>
                                                                                           {
                                                                                               // Retry fetches the logs again rather than resending
                                                                                               // the old entity, so logs added since are included.
                                                                                               this.SendLogs(this);
                                                                                           });
                                                     });
        }
    }
}
