using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanreLix.Core;
using RideShare.Core.Models;

namespace RideShare.Core.API
{
    /// <summary>
    /// Base of the API classes: each sets _methodUrl, and methodUrl is built from the current
    /// AppSettings.ApiUrl at every call, so a switch to staging takes effect at once.
    /// </summary>
    public class RESTClient
    {
        protected string _methodUrl;
        protected RESTEngine engine = new RESTEngine ();

        protected string methodUrl {
            get { return AppSettings.GetApiUrlFor (_methodUrl); }
        }

        /// <summary>
        /// Appends each part as an escaped path segment: "{url}/{p1}/{p2}".
        /// </summary>
        protected string QueryStringFor (string url, params string[] parts)
        {
            return parts.Aggregate (url, (u, p) => u + "/" + Uri.EscapeDataString (p ?? string.Empty));
        }
    }

    /// <summary>
    /// Sends JSON requests on HttpClient and hands the reply to the callbacks on a pool thread, never
    /// on the caller's, even when the reply is already there. A non-2xx reply becomes a RESTError
    /// with the body's top-level string fields; no reply, a timeout or an unreadable body becomes a
    /// RESTError with status -1.
    /// </summary>
    public class RESTEngine
    {
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        public void ExecuteGETAsync (string url, Action<string> successCallback, Action<RESTError> errorCallback)
        {
            Send (HttpMethod.Get, url, null, successCallback, errorCallback);
        }

        public void ExecuteGETAsync<TResp> (string url, Action<TResp> successCallback, Action<RESTError> errorCallback)
        {
            Send (HttpMethod.Get, url, null, successCallback, errorCallback);
        }

        public void ExecutePOSTAsync<TReq, TResp> (string url, TReq body, Action<TResp> successCallback, Action<RESTError> errorCallback)
        {
            Send (HttpMethod.Post, url, body, successCallback, errorCallback);
        }

        public void ExecutePUTAsync<TReq, TResp> (string url, TReq body, Action<TResp> successCallback, Action<RESTError> errorCallback)
        {
            Send (HttpMethod.Put, url, body, successCallback, errorCallback);
        }

        public void ExecuteDELETEAsync<TResp> (string url, Action<TResp> successCallback, Action<RESTError> errorCallback)
        {
            Send (HttpMethod.Delete, url, null, successCallback, errorCallback);
        }

        async void Send<TResp> (HttpMethod method, string url, object body, Action<TResp> successCallback, Action<RESTError> errorCallback)
        {
            TResp result = default (TResp);
            RESTError error = null;
            await Task.CompletedTask.ConfigureAwait (ConfigureAwaitOptions.ForceYielding);
            try {
                var request = new HttpRequestMessage (method, url);
                if (!string.IsNullOrEmpty (AppState.Instance.UserToken))
                    request.Headers.TryAddWithoutValidation ("Authorization", "Token " + AppState.Instance.UserToken);
                request.Headers.TryAddWithoutValidation ("User-Agent", string.Format ("{0} ({1}; {2})", AppSettings.AppVersionIdentifier, AppSettings.DeviceModel, AppSettings.Locale));
                if (body != null)
                    request.Content = new StringContent (JsonConvert.SerializeObject (body), Encoding.UTF8, "application/json");

                using (var timeout = new CancellationTokenSource (TimeSpan.FromSeconds (AppSettings.TimeoutForHttpCalls)))
                using (var response = await client.SendAsync (request, timeout.Token).ConfigureAwait (false)) {
                    string text = await response.Content.ReadAsStringAsync (timeout.Token).ConfigureAwait (false);
                    if (response.IsSuccessStatusCode)
                        result = typeof (TResp) == typeof (string) ? (TResp)(object)text : JsonConvert.DeserializeObject<TResp> (text);
                    else
                        error = ErrorFor ((int)response.StatusCode, text);
                }
            } catch (Exception ex) {
                error = new RESTError (-1, ex.Message, ex);
            }

            try {
                if (error != null)
                    errorCallback (error);
                else
                    successCallback (result);
            } catch (Exception ex) {
                LanreLixSDK.Logger.Error ("Unhandled error in the callback of {0} {1}: {2}", ex, method, url, ex.Message);
            }
        }

        static RESTError ErrorFor (int statusCode, string body)
        {
            try {
                var fields = JObject.Parse (body).Properties ().Where (p => p.Value.Type == JTokenType.String);
                return new RESTError { statusCode = statusCode, errorMessage = fields.ToDictionary (p => p.Name, p => (string)p.Value) };
            } catch (Exception) {
                return new RESTError (statusCode, body);
            }
        }
    }
}
