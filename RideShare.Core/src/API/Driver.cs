/*
 * Calls the driver routes of the API. Each method builds its URL from the driver base plus escaped
 * path segments and hands it to the shared RESTEngine, which answers on a pool thread through one
 * of the two callbacks.
 */
using System;
using System.Collections.Generic;
using RideShare.Core.Models;

namespace RideShare.Core.API
{
    /// <summary>
    /// Driver endpoint client: driver session, positions of nearby drivers, applications, logs and
    /// passenger ratings.
    /// </summary>
    public class Driver : RESTClient
    {
        public Driver()
        {
            _methodUrl = "driver";
        }

        public void DriverLogin(Action<DriverLoginJsonEntity> successCallback, Action<RESTError> errorCallback)
        {
            // Login, logout and heartbeat pass a null body, so RESTEngine sets no request content;
            // the request carries only the Authorization header it adds when a user token is set.
            engine.ExecutePOSTAsync<object, DriverLoginJsonEntity>(QueryStringFor(methodUrl, "login"), null, successCallback, errorCallback);
        }

        public void DriverLogout(Action<string> successCallback, Action<RESTError> errorCallback)
        {
            engine.ExecutePOSTAsync<object, string>(QueryStringFor(methodUrl, "logout"), null, successCallback, errorCallback);
        }

        public void HeartBeat(string udpHash, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            // The hash becomes an escaped path segment, driver/heartbeat/{udpHash}; a null hash
            // gives an empty segment, driver/heartbeat/.
            engine.ExecutePOSTAsync<object, string>(QueryStringFor(methodUrl, "heartbeat", udpHash), null, successCallback, errorCallback);
        }

        public void Nearest(string geohash, Action<List<NearestDriversJsonEntity>> successCallback, Action<RESTError> errorCallback)
        {
            // The geohash is the only position sent, so its length sets the size of the search
            // cell; the reply is parsed as a JSON list.
            engine.ExecuteGETAsync<List<NearestDriversJsonEntity>>(QueryStringFor(methodUrl, "nearest", geohash), successCallback, errorCallback);
        }

        public void BecomeADriver(BecomeADriverJsonEntity application, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            engine.ExecutePOSTAsync<BecomeADriverJsonEntity, string>(QueryStringFor(methodUrl, "apply"), application, successCallback, errorCallback);
        }

        public void SendLogs(SendLogsJsonEntity logs, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            engine.ExecutePOSTAsync<SendLogsJsonEntity, string>(QueryStringFor(methodUrl, "logs"), logs, successCallback, errorCallback);
        }

        public void RatePassenger(string rideHash, int rating, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            engine.ExecutePOSTAsync<RatePassengerJsonEntity, string>(QueryStringFor(methodUrl, "rate", rideHash), new RatePassengerJsonEntity { Rating = rating }, successCallback, errorCallback);
        }
    }
}
