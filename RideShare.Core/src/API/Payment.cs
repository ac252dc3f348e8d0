/*
 * Manages the user's cards through the payment route. Listing and adding use the bare URL with GET
 * and POST, while making a card the default and removing it append the escaped card hash as a path
 * segment, with PUT and DELETE.
 */
using System;
using RideShare.Core.Models;

namespace RideShare.Core.API
{
    /// <summary>
    /// Payment endpoint client: the user's credit cards and credit.
    /// </summary>
    public class Payment : RESTClient
    {
        public Payment()
        {
            _methodUrl = "payment";
        }

        public void ListCreditCard(Action<PaymentInfoJsonEntity> successCallback, Action<RESTError> errorCallback)
        {
            engine.ExecuteGETAsync<PaymentInfoJsonEntity>(methodUrl, successCallback, errorCallback);
        }

        /// <summary>
        /// The form itself is the body: only its JsonProperty members are sent.
        /// </summary>
        public void AddCreditCard(NewCardViewModel card, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            engine.ExecutePOSTAsync<NewCardViewModel, string>(methodUrl, card, successCallback, errorCallback);
        }

        public void MakeCreditCardDefault(string cardHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            // PUT payment/{cardHash}/default with no body; the string callback receives the raw
            // reply text.
            engine.ExecutePUTAsync<object, string>(QueryStringFor(methodUrl, cardHash, "default"), null, successCallback, errorCallback);
        }

        public void RemoveCreditCard(string cardHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            // DELETE payment/{cardHash}; a null hash becomes an empty segment, so the URL ends at
            // payment/.
            engine.ExecuteDELETEAsync<string>(QueryStringFor(methodUrl, cardHash), successCallback, errorCallback);
        }
    }
}
