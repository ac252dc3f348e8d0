/*
 * Turns coordinates into formatted addresses, and a trip into its distance, duration and route
 * outline, by GET calls to Google's geocode and directions JSON services. Both public operations
 * build a path and query, with coordinates written by LatLng, and pass it to GetAsync. GetAsync
 * joins it to the base URL, signs it while SetBusinessKey has stored a non-empty client id and
 * crypto key, and parses the reply as a JSON object. The overloads without a token pass
 * CancellationToken.None.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace RideShare.Core.Geocoding.GoogleGeocoderAdapter
{
    /// <summary>
    /// An address as Google's geocoder formats it.
    /// </summary>
    public class GoogleAddress : Address
    {
    }

    /// <summary>
    /// Reverse geocoding and arrival times from Google's web APIs (geocode/json, directions/json)
    /// under GOOGLE_APIS_URL. With a business key, each URL is signed: HMAC-SHA1 of its path and
    /// query with the URL-safe base64 crypto key, appended as &amp;signature=.
    /// </summary>
    public class GoogleGeocoderAdapter : IGeocoderAdapter
    {
        /// <summary>
        /// Shared by all instances. The base URL is read once, when the class is first used, so a
        /// later change to GOOGLE_APIS_URL has no effect.
        /// </summary>
        static readonly HttpClient client = new HttpClient();
        static readonly string baseUrl = Environment.GetEnvironmentVariable("GOOGLE_APIS_URL") ?? "https://maps.googleapis.com/maps/api";

        private string clientId;
        private string cryptoKey;

        /// <summary>
        /// If either value is null or empty, GetAsync skips signing. Nothing is checked here, so a
        /// malformed crypto key fails only at the first call.
        /// </summary>
        public void SetBusinessKey(String clientId, String cryptoKey)
        {
            this.clientId = clientId;
            this.cryptoKey = cryptoKey;
        }

        public Task<IEnumerable<Address>> ReverseGeocodeAsync(double latitude, double longitude)
        {
            return ReverseGeocodeAsync(latitude, longitude, CancellationToken.None);
        }

        public async Task<IEnumerable<Address>> ReverseGeocodeAsync(double latitude, double longitude, CancellationToken cancellationToken)
        {
            JObject json = await GetAsync("geocode/json?latlng=" + LatLng(latitude, longitude), cancellationToken);
            // Each entry of results becomes a GoogleAddress holding only formatted_address; an
            // empty results array gives an empty list.
            return json["results"].Select(r => (Address)new GoogleAddress { formatted_address = (string)r["formatted_address"] }).ToList();
        }

        public Task<ArrivalTime> CalculateArrivalTimeAsync(double latitudeSource, double longitudeSource, double latitudeDestiny, double longitudeDestiny)
        {
            return CalculateArrivalTimeAsync(latitudeSource, longitudeSource, latitudeDestiny, longitudeDestiny, CancellationToken.None);
        }

        public async Task<ArrivalTime> CalculateArrivalTimeAsync(double latitudeSource, double longitudeSource, double latitudeDestiny, double longitudeDestiny, CancellationToken cancellationToken)
        {
            JObject json = await GetAsync("directions/json?origin=" + LatLng(latitudeSource, longitudeSource) + "&destination=" + LatLng(latitudeDestiny, longitudeDestiny), cancellationToken);
            // A 200 reply can still carry a failing status field, so it is checked before routes
            // is indexed. Any status but OK throws with that status in the message.
            if ((string)json["status"] != "OK")
                throw new InvalidOperationException("Directions failed: " + json["status"]);

            // Only the first route and its first leg are read, since the request names one origin
            // and one destination.
            JToken route = json["routes"][0], leg = route["legs"][0];
            return new ArrivalTime {
                DistanceText = (string)leg["distance"]["text"],
                DistanceInt = (int)leg["distance"]["value"],
                DurationText = (string)leg["duration"]["text"],
                DurationInt = (int)leg["duration"]["value"],
                RoutePolyline = (string)route["overview_polyline"]["points"]
            };
        }

        private async Task<JObject> GetAsync(string pathAndQuery, CancellationToken cancellationToken)
        {
            var url = new Uri(baseUrl.TrimEnd('/') + "/" + pathAndQuery);
            string signed = url.AbsoluteUri;
            if (!string.IsNullOrEmpty(clientId) && !string.IsNullOrEmpty(cryptoKey))
            {
                // The string to sign is the path and query plus the escaped client id, e.g.
                // /maps/api/geocode/json?latlng=1.5,2&client=abc; the scheme and host are left
                // out.
                string toSign = url.PathAndQuery + "&client=" + Uri.EscapeDataString(clientId);
                // The key is kept in URL-safe base64. Mapping - and _ back to + and / lets
                // Convert.FromBase64String read it; that call throws FormatException on anything
                // else.
                byte[] key = Convert.FromBase64String(cryptoKey.Replace('-', '+').Replace('_', '/'));
                using (var hmac = new HMACSHA1(key))
                {
                    string signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(toSign))).Replace('+', '-').Replace('/', '_');
                    // The sent URL must match what was signed, so it is rebuilt from the authority
                    // plus toSign instead of from url.
                    signed = url.GetLeftPart(UriPartial.Authority) + toSign + "&signature=" + signature;
                }
            }

            using (var response = await client.GetAsync(signed, cancellationToken))
            {
                response.EnsureSuccessStatusCode();
                return JObject.Parse(await response.Content.ReadAsStringAsync(cancellationToken));
            }
        }

        private static string LatLng(double latitude, double longitude)
        {
            // InvariantCulture keeps the decimal point. Under a comma culture, 52.5 would print as
            // 52,5, and the pair could no longer be split at its comma.
            return latitude.ToString(CultureInfo.InvariantCulture) + "," + longitude.ToString(CultureInfo.InvariantCulture);
        }
    }
}
