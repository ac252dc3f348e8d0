using System;
using RideShare.Core.Models;

namespace RideShare.Core.API
{
    /// <summary>
    /// Area endpoint client: the wake-up call that tells the app where it is and what is pending.
    /// </summary>
    public class Area : RESTClient
    {
        public Area()
        {
            _methodUrl = "area";
        }

        public void WakeUpCall(string geohash, Action<AreaInfoJsonEntity> successCallback, Action<RESTError> errorCallback)
        {
            engine.ExecuteGETAsync<AreaInfoJsonEntity>(QueryStringFor(methodUrl, geohash), successCallback, errorCallback);
        }
    }
}
