using System;

namespace Rocket.Library.Pubnub
{
    public interface IPubnub
    {
        void SetKeys(string publishKey, string subscribeKey);

        /// <summary>
        /// T is the type handed to the message and connect callbacks; failures go to errorCallback
        /// as a PubnubError instead.
        /// </summary>
        void Subscribe<T>(string channel, Action<T> userCallback, Action<T> connectCallback, Action<PubnubError> errorCallback);

        void Unsubscribe<T>(string channel, Action<T> userCallback, Action<T> connectCallback, Action<T> disconnectCallback, Action<PubnubError> errorCallback);

        /// <summary>
        /// Cancels the current outstanding Subscriber request.
        /// </summary>
        void TerminateCurrentSubscriberRequest();

        /// <summary>
        /// Ends all the pending requests including subscriber and presence's.
        /// </summary>
        void EndPendingRequests();

        /// <summary>
        /// This property is write-only, so callers cannot read back the retry limit they set.
        /// </summary>
        int NetworkCheckMaxRetries { set; }
    }
}
