/*
 * Moves a ride through the API. A request and a status fetch have their own routes; the
 * passenger's and driver's steps and the acknowledgements are all POSTs to ride/{hash}/{action},
 * built by Post. Only finish and donate send a body, and every step hands the raw reply text to
 * its string callback.
 */
using System;
using RideShare.Core.Models;

namespace RideShare.Core.API
{
    /// <summary>
    /// Ride endpoint client: requests, their status, the driver's steps, cancellation, donation and
    /// the acknowledgements of the messages received over PubNub.
    /// </summary>
    public class Ride : RESTClient
    {
        public Ride()
        {
            _methodUrl = "ride";
        }

        public void RequestRide(RequestRideJsonEntity request, Action<RequestRideSuccessfulJsonEntity> successCallback, Action<RESTError> errorCallback)
        {
            // POST to the bare ride URL; the reply entity is parsed from the JSON body.
            engine.ExecutePOSTAsync<RequestRideJsonEntity, RequestRideSuccessfulJsonEntity>(methodUrl, request, successCallback, errorCallback);
        }

        public void FetchRideStatus(Action<RideStatusJsonEntity> successCallback, Action<RESTError> errorCallback)
        {
            // The URL names no ride; only the user token header that RESTEngine adds tells one
            // caller's request from another's.
            engine.ExecuteGETAsync<RideStatusJsonEntity>(QueryStringFor(methodUrl, "status"), successCallback, errorCallback);
        }

        public void CancelRide(string rideHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            // A null hash gives ride//cancel, because QueryStringFor turns null into an empty
            // segment.
            Post(rideHash, "cancel", null, successCallback, errorCallback);
        }

        public void ForceCancelRide(string rideHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            Post(rideHash, "force_cancel", null, successCallback, errorCallback);
        }

        public void AcceptRideOffer(string rideHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            Post(rideHash, "accept", null, successCallback, errorCallback);
        }

        public void DriverArrived(string rideHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            Post(rideHash, "arrived", null, successCallback, errorCallback);
        }

        public void BeginRide(string rideHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            Post(rideHash, "start", null, successCallback, errorCallback);
        }

        public void EndRide(string rideHash, FinishRideJsonEntity ride, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            // The finish entity is serialised as the JSON body; a null ride sends no content, like
            // the plain steps.
            Post(rideHash, "finish", ride, successCallback, errorCallback);
        }

        public void DonateAndRateDriver(string rideHash, DonateAndRateJsonEntity donation, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            Post(rideHash, "donate", donation, successCallback, errorCallback);
        }

        public void AckOfferReceived(string rideHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            // Acks use a two-segment action, giving POST ride/{hash}/ack/offer.
            Post(rideHash, "ack/offer", null, successCallback, errorCallback);
        }

        public void AckLiftCanceled(string rideHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            Post(rideHash, "ack/canceled", null, successCallback, errorCallback);
        }

        public void AckDriverDetails(string rideHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            Post(rideHash, "ack/driver_details", null, successCallback, errorCallback);
        }

        public void AckDriverArrived(string rideHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            Post(rideHash, "ack/arrived", null, successCallback, errorCallback);
        }

        public void AckDonationSuggestion(string rideHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            Post(rideHash, "ack/donation", null, successCallback, errorCallback);
        }

        // POST ride/{hash}/{action}; the action may hold a slash, as the ack routes do.
        private void Post(string rideHash, string action, object body, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            // Only the hash goes through QueryStringFor. The action is appended as it is, because
            // escaping would turn the slash of ack/offer into %2F and make it a single segment. So
            // an action must be literal route text, as each caller here passes.
            engine.ExecutePOSTAsync<object, string>(QueryStringFor(methodUrl, rideHash) + "/" + action, body, successCallback, errorCallback);
        }
    }
}
