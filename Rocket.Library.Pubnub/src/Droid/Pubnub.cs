/*
 * Long-polls PubNub's subscribe endpoint for each channel on a pool task and turns the replies
 * into callbacks. Subscribe registers a Subscription in a process-wide table, stopping any earlier
 * one on that channel, and starts Listen. Unsubscribe, TerminateCurrentSubscriberRequest and
 * EndPendingRequests reach the listeners only through that table and each Subscription's
 * cancellation source. Listen asks first with timetoken 0, then sends the timetoken from each
 * reply with the next request. All access to the table is under a lock on the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Rocket.Library.Pubnub.Droid
{
    /// <summary>
    /// PubNub client over its HTTP protocol (subscribe long-polls). The origin comes from
    /// PUBNUB_ORIGIN. Subscriptions are kept per channel for the whole process, as the SDK's
    /// shared state was: callers resolve a fresh instance and expect EndPendingRequests to clear
    /// what an earlier one started.
    /// </summary>
    public class Pubnub : IPubnub
    {
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        static readonly Dictionary<string, Subscription> subscriptions = new Dictionary<string, Subscription>();

        static string Origin
        {
            get { return "http://" + (Environment.GetEnvironmentVariable("PUBNUB_ORIGIN") ?? "pubsub.pubnub.com"); }
        }

        private string subscribeKey;
        /// <summary>
        /// Copied into a listener when Subscribe starts it, so a later NetworkCheckMaxRetries
        /// change affects only later subscriptions.
        /// </summary>
        private int maxRetries = 50;

        public int NetworkCheckMaxRetries
        {
            set { maxRetries = value; }
        }

        public void SetKeys(string publishKey, string subscribeKey)
        {
            this.subscribeKey = subscribeKey;
        }

        public void Subscribe<T>(string channel, Action<T> userCallback, Action<T> connectCallback, Action<PubnubError> errorCallback)
        {
            var subscription = new Subscription();
            lock (subscriptions)
            {
                Subscription old;
                if (subscriptions.TryGetValue(channel, out old))
                    old.Stop();
                subscriptions[channel] = subscription;
            }
            // T must be string, since the text is cast through object and any other T throws
            // InvalidCastException inside the wrappers. The key and the retry limit are captured
            // now.
            Task.Run(() => Listen(subscription, channel, subscribeKey, maxRetries, text => userCallback((T)(object)text),
                text => connectCallback((T)(object)text), errorCallback));
        }

        public void Unsubscribe<T>(string channel, Action<T> userCallback, Action<T> connectCallback, Action<T> disconnectCallback, Action<PubnubError> errorCallback)
        {
            Subscription subscription;
            lock (subscriptions)
            {
                if (subscriptions.TryGetValue(channel, out subscription))
                    subscriptions.Remove(channel);
            }
            if (subscription != null)
                subscription.Stop();
            // The status is a JSON array, e.g. [1,"Unsubscribed","rides"]. Both callbacks get it
            // on the calling thread, even when no subscription existed.
            string status = JsonConvert.SerializeObject(new object[] { 1, "Unsubscribed", channel });
            userCallback((T)(object)status);
            disconnectCallback((T)(object)status);
        }

        public void TerminateCurrentSubscriberRequest()
        {
            lock (subscriptions)
            {
                // Only the request in flight is cancelled; each listener sees RequestCanceled and
                // asks again at once with the same timetoken.
                foreach (var subscription in subscriptions.Values)
                    subscription.CancelRequest();
            }
        }

        public void EndPendingRequests()
        {
            lock (subscriptions)
            {
                foreach (var subscription in subscriptions.Values)
                    subscription.Stop();
                subscriptions.Clear();
            }
        }

        static async Task Listen(Subscription subscription, string channel, string subscribeKey, int maxRetries,
            Action<string> userCallback, Action<string> connectCallback, Action<PubnubError> errorCallback)
        {
            string timetoken = "0";
            int failures = 0;
            while (!subscription.Stopped)
            {
                JArray reply;
                try
                {
                    string url = string.Format("{0}/subscribe/{1}/{2}/0/{3}", Origin, Uri.EscapeDataString(subscribeKey ?? string.Empty), Uri.EscapeDataString(channel), timetoken);
                    using (var response = await client.GetAsync(url, subscription.NewRequest()))
                    {
                        response.EnsureSuccessStatusCode();
                        reply = JArray.Parse(await response.Content.ReadAsStringAsync());
                    }
                }
                catch (Exception ex)
                {
                    // The order of checks matters. A stopped subscription ends the loop, and a
                    // cancelled request, including the 60-second timeout from NewRequest, retries
                    // at once without counting as a failure. Only other errors count.
                    if (subscription.Stopped)
                        return;
                    if (subscription.RequestCanceled)
                        continue;
                    failures++;
                    if (failures >= maxRetries)
                    {
                        subscription.Stop();
                        errorCallback(new PubnubError { StatusCode = 123, Message = "Gave up after " + failures + " failed tries: " + ex.Message });
                        return;
                    }
                    // Only the first failure of a run is reported. With the default limit of 50,
                    // the 50th failure in a row stops the subscription and reports the give-up
                    // error; tries are one second apart.
                    if (failures == 1)
                        errorCallback(new PubnubError { StatusCode = 109, Message = ex.Message });
                    await Task.Delay(1000);
                    continue;
                }

                failures = 0;
                if (subscription.Stopped)
                    return;
                // Messages in the first reply are not delivered; that reply only supplies the
                // timetoken and triggers the connect callback.
                if (timetoken == "0")
                    connectCallback(JsonConvert.SerializeObject(new object[] { 1, "Connected", channel }));
                else
                    foreach (var message in reply[0])
                        userCallback(new JArray(message, reply[1].ToString(), channel).ToString(Formatting.None));
                timetoken = reply[1].ToString();
            }
        }

        class Subscription
        {
            private CancellationTokenSource request = new CancellationTokenSource();

            public bool Stopped { get; private set; }

            public bool RequestCanceled { get { return request.IsCancellationRequested; } }

            public CancellationToken NewRequest()
            {
                // Each request gets a fresh source with a 60-second timeout, so CancelRequest and
                // RequestCanceled concern only the latest request.
                request = new CancellationTokenSource(TimeSpan.FromSeconds(60));
                return request.Token;
            }

            public void CancelRequest()
            {
                request.Cancel();
            }

            public void Stop()
            {
                // Stopped is set before the cancel, so the catch in Listen sees it and returns
                // instead of retrying.
                Stopped = true;
                request.Cancel();
            }
        }
    }
}
