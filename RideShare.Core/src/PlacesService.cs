/*
 * Calls the Google Places web API for nearby search, autocomplete and place details through one
 * lazily created shared instance. Each call builds a query dictionary, lets BuildUrl choose the
 * endpoint from the type argument, sends a GET on a new HttpClient and reports through callbacks.
 * A thrown request or a non-success status goes to errorCallback; a success body is parsed into
 * models and handed to successCallback. The methods are async void, so callers cannot await them
 * and learn results only through the callbacks.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;

using RideShare.Core.Models;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Text;

using LanreLix.Core;

namespace RideShare.Core
{
    public class PlacesService
    {
        static readonly Lazy<PlacesService> _Instance = new Lazy<PlacesService>(() => new PlacesService());
        /// <summary>
        /// Static, so the environment variable is read once when the type initializes; the endpoint
        /// URLs below are built from it.
        /// </summary>
        private static string googleApisUrl = Environment.GetEnvironmentVariable ("GOOGLE_APIS_URL") ?? "https://maps.googleapis.com/maps/api";
        private string autocompleteUrl = googleApisUrl + "/place/autocomplete/json";
        private string searchUrl = googleApisUrl + "/place/nearbysearch/json";
        private string detailsUrl = googleApisUrl + "/place/details/json";
        /// <summary>
        /// Captured when the instance is built, and since Instance is shared, later changes to the
        /// setting are not picked up.
        /// </summary>
        private string apiKey = AppSettings.GooglePlacesAPIKey;
        private int radiusInMeters = 1000;


        public PlacesService ()
        {
        }


        /// <summary>
        /// Lazy with a factory creates the single instance on first access, thread-safely by
        /// default.
        /// </summary>
        public static PlacesService Instance
        {
            get {
                return _Instance.Value;
            }
        }

        /// <summary>
        /// T picks both endpoint and parser: GooglePlaceSearchResult uses nearby search, any other
        /// T uses autocomplete parsing. For a T that is neither result type, BuildUrl has no
        /// endpoint and the parsed list fails the as-cast, so successCallback would get null.
        /// </summary>
        public async void NearbyPlaces<T>(string search, Location location, Action<List<T>> successCallback, Action<RESTError> errorCallback)
        {
            using HttpClient httpClient = new HttpClient ();
            // Timeout is in seconds; when it expires, GetAsync throws and the catch below reports
            // it.
            httpClient.Timeout = TimeSpan.FromSeconds (AppSettings.TimeoutForHttpCalls);
            
            Dictionary<string, string> parameters = new Dictionary<string, string> ();

            parameters.Add ("sensor", "true");
            parameters.Add ("key", this.apiKey);
            // Commas are replaced so cultures with a comma decimal separator still produce
            // "6.5244,3.3792" rather than "6,5244,3,3792", which would break the lat,lng pair.
            parameters.Add ("location", String.Format ("{0},{1}", location.Latitude.ToString ().Replace (',', '.'), location.Longitude.ToString ().Replace (',', '.')));
            parameters.Add ("radius", radiusInMeters.ToString ());

            if (typeof(T) == typeof(GooglePlaceSearchResult))
            {
                // Nearby search filters by place name, while autocomplete matches the "input"
                // text.
                parameters.Add ("name", search); 
            }
            else
            {
                parameters.Add ("input", search);
            }

            string url = this.BuildUrl<T> (parameters);

            HttpResponseMessage response = null;

            try
            {
                // The key is masked before logging so it does not appear in logs.
                LanreLixSDK.Logger.Debug ("Calling Google Places API: {0}", this.HideApiKey (url));

                response = await httpClient.GetAsync (url);
            }
            catch (Exception e)
            {
                // -1 marks a failure with no HTTP status, and the exception message is passed on.
                errorCallback (new RESTError (-1, e.Message, e));
                return;
            }

            if (response != null && response.IsSuccessStatusCode) 
            {
                string result = await response.Content.ReadAsStringAsync();

                JObject json = JObject.Parse(result);
                List<T> places = null;

                if (typeof(T) == typeof(GooglePlaceSearchResult))
                {
                    // The as-cast succeeds here because T was just checked to be exactly this
                    // list's element type.
                    places = ParseGooglePlaceSearchResults (json) as List<T>;
                }
                else
                {
                    places = ParseGooglePlaceAutocompleteResults (json) as List<T>;
                }

                successCallback (places);
            }
            else
            {
                if (response == null)
                {
                    errorCallback (new RESTError (-1, String.Empty, null));
                }
                else
                {
                    // The HTTP status is passed through, for example 403 becomes RESTError(403,
                    // ...); the response body is not read.
                    errorCallback(new RESTError((int)response.StatusCode, String.Empty, null));
                }
            }
        }

        /// <summary>
        /// The reference comes from the Reference property of an earlier search or autocomplete
        /// result; success and failure are reported just as in NearbyPlaces.
        /// </summary>
        public async void PlaceDetails(string reference, Action<GooglePlaceDetails> successCallback, Action<RESTError> errorCallback)
        {
            using HttpClient httpClient = new HttpClient ();
            httpClient.Timeout = TimeSpan.FromSeconds (AppSettings.TimeoutForHttpCalls);
            
            Dictionary<string, string> parameters = new Dictionary<string, string> ();

            parameters.Add ("sensor", "true");
            parameters.Add ("key", this.apiKey);
            parameters.Add ("reference", reference);

            string url = BuildUrl<GooglePlaceDetails> (parameters);

            HttpResponseMessage response = null;

            try
            {
                LanreLixSDK.Logger.Debug ("Calling Google Places API for details: {0}", this.HideApiKey (url));

                response = await httpClient.GetAsync (url);
            }
            catch (Exception e)
            {
                errorCallback(new RESTError(-1, e.Message, e));
                return;
            }

            if (response != null && response.IsSuccessStatusCode) 
            {
                string result = await response.Content.ReadAsStringAsync();

                JObject json = JObject.Parse(result);
                // Only the "result" object is passed to the parser; if it is absent the cast
                // yields null.
                GooglePlaceDetails details = GooglePlaceDetails.ParseFromJson((JObject)json["result"]);

                successCallback (details);
            }
            else
            {
                if (response == null)
                {
                    errorCallback (new RESTError (-1, String.Empty, null));
                }
                else
                {
                    errorCallback(new RESTError((int)response.StatusCode, String.Empty, null));
                }
            }
        }

        /// <summary>
        /// Each entry is parsed within its own try, so one malformed entry is logged and skipped
        /// rather than losing the list. A body without a "results" key makes the foreach throw
        /// outside that try.
        /// </summary>
        private List<GooglePlaceSearchResult> ParseGooglePlaceSearchResults(JObject result)
        {
            List<GooglePlaceSearchResult> list = new List<GooglePlaceSearchResult>();

            JToken results = result["results"];

            foreach (var place in results) 
            {
                try
                {
                    GooglePlaceSearchResult parsedPlace = GooglePlaceSearchResult.ParseFromJson(place);

                    // Entries tagged "political" are dropped.
                    if (parsedPlace.Types.Where(t => t == "political").Count() > 0)
                        continue;

                    list.Add(parsedPlace);
                }
                catch (Exception e)
                {
                    LanreLixSDK.Logger.Error("Error parsing Google Place search result: {0}", e, e.Message);
                }
            }

            return list;
        }

        /// <summary>
        /// Same filtering as the search parser, but reads "predictions" and marks which predictions
        /// are addresses.
        /// </summary>
        private List<GooglePlaceAutocompleteResult> ParseGooglePlaceAutocompleteResults(JObject result)
        {
            List<GooglePlaceAutocompleteResult> list = new List<GooglePlaceAutocompleteResult>();

            JToken results = result["predictions"];

            foreach (var place in results) 
            {
                try
                {
                    GooglePlaceAutocompleteResult parsedPlace = GooglePlaceAutocompleteResult.ParseFromJson(place);

                    if (parsedPlace.Types.Where(t => t == "political").Count() > 0)
                        continue;

                    // An entry counts as an address when its types include "geocode".
                    parsedPlace.IsAddress = parsedPlace.Types.Contains("geocode");

                    list.Add(parsedPlace);
                }
                catch (Exception e)
                {
                    LanreLixSDK.Logger.Error("Error parsing Google Place search result: {0}", e, e.Message);
                }
            }

            return list;
        }

        /// <summary>
        /// The endpoint is chosen from T, and an unknown T leaves it empty so only the query string
        /// is returned. Every pair is prefixed with "&amp;", so URLs read like
        /// ".../json?&amp;sensor=true&amp;key=...". Values are escaped and null values become
        /// empty; keys are not escaped.
        /// </summary>
        private string BuildUrl<T>(Dictionary<string, string> args)
        {
            string url = string.Empty;

            if (typeof(T) == typeof(GooglePlaceSearchResult))
            {
                url = this.searchUrl;
            }
            else if (typeof(T) == typeof(GooglePlaceAutocompleteResult))
            {
                url = this.autocompleteUrl;
            }
            else if (typeof(T) == typeof(GooglePlaceDetails))
            {
                url = this.detailsUrl;
            }

            StringBuilder sb = new StringBuilder (url)
                .Append ("?");

            args.ToList ().ForEach (a => sb.AppendFormat ("&{0}={1}", a.Key, a.Value == null ? string.Empty : Uri.EscapeDataString (a.Value)));

            return sb.ToString ();
        }

        private string HideApiKey(string url)
        {
            if (string.IsNullOrEmpty (this.apiKey))
                return url;

            // BuildUrl inserted the escaped key, so the escaped form is what is replaced. The
            // empty-key check is needed because string.Replace throws on an empty search value.
            return url.Replace (Uri.EscapeDataString (this.apiKey), "***");
        }

    }// End PlacesService
}// End namespace
