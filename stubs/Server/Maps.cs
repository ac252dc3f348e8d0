// Replacement for the outside Google Maps web APIs (API.md section 3): geocode, directions, place nearbysearch,
// autocomplete and details, computed from the gazetteer in data/places.json; business-key signatures are checked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;

namespace RideShare.Stubs.Server
{
    class Maps
    {
        const string Icons = "https://maps.gstatic.com/mapfiles/place_api/icons/";
        readonly Store S;

        public Maps(WebApplication app, Store store)
        {
            S = store;
            void R(string path, string listKey, Func<IQueryCollection, Dictionary<string, object>> fn) =>
                app.MapGet("/maps/api/" + path, c =>
                {
                    var denied = SignatureError(c);
                    var reply = denied == null ? fn(c.Request.Query)
                        : new Dictionary<string, object> { ["status"] = "REQUEST_DENIED", ["error_message"] = denied };
                    if (listKey != null && !reply.ContainsKey(listKey)) reply[listKey] = new object[0];
                    return ServerApp.Write(c, 200, JsonSerializer.Serialize(reply, Store.Json));
                });
            R("geocode/json", "results", Geocode);
            R("directions/json", "routes", Directions);
            R("place/nearbysearch/json", "results", Nearby);
            R("place/autocomplete/json", "predictions", Autocomplete);
            R("place/details/json", null, Details);
        }

        /// <summary>With client= and signature=: HMAC-SHA1 of the raw path and query without the signature, keyed with the
        /// client's URL-safe base64 crypto key (from the area's geocoder config), must equal the URL-safe base64 signature.</summary>
        string SignatureError(HttpContext c)
        {
            string client = c.Request.Query["client"], signature = c.Request.Query["signature"];
            if (string.IsNullOrEmpty(client) || string.IsNullOrEmpty(signature)) return null;
            var config = S.Areas.Select(a => a.GeocoderConfig).FirstOrDefault(g => g?.ClientId == client && g.CryptoKey != null);
            if (config == null) return "Unknown client id: " + client;
            var raw = c.Features.Get<IHttpRequestFeature>().RawTarget;
            int q = raw.IndexOf('?');
            var kept = raw.Substring(q + 1).Split('&').Where(p => !p.StartsWith("signature="));
            var signed = raw.Substring(0, q) + "?" + string.Join("&", kept);
            var key = Convert.FromBase64String(config.CryptoKey.Replace('-', '+').Replace('_', '/'));
            var expected = Convert.ToBase64String(HMACSHA1.HashData(key, Encoding.ASCII.GetBytes(signed))).Replace('+', '-').Replace('/', '_');
            return expected == signature ? null : "The signature of this request is not valid: " + signed;
        }

        double[] LatLng(string text)
        {
            var p = (text ?? "").Split(',');
            return p.Length == 2 && double.TryParse(p[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double lat)
                && double.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double lng) ? new[] { lat, lng } : null;
        }

        Dictionary<string, object> Status(string status) => new Dictionary<string, object> { ["status"] = status };

        Dictionary<string, object> List(string key, IEnumerable<object> items)
        {
            var list = items.ToList();
            return new Dictionary<string, object> { ["status"] = list.Count > 0 ? "OK" : "ZERO_RESULTS", [key] = list };
        }

        double Metres(Place p, double[] at) => Geo.Metres(p.Lat, p.Lng, at[0], at[1]);

        bool IsAddress(Place p) => p.Types.Contains("route") || p.Types.Contains("street_address");

        object Location(Place p) => new { location = new { lat = p.Lat, lng = p.Lng } };

        string Icon(Place p) => Icons + (IsAddress(p) ? "geocode-71.png" : "generic_business-71.png");

        IEnumerable<Place> Gazetteer => S.Places.Where(p => !p.Types.Contains("political"));

        /// <summary>
        /// Only reverse geocoding is served here: without a parseable latlng the reply is
        /// INVALID_REQUEST even when an address is given, which the Google Geocoding API would look
        /// up. Results are the places within GeocodeRadiusMeters of the point, nearest first.
        /// </summary>
        Dictionary<string, object> Geocode(IQueryCollection q)
        {
            var at = LatLng(q["latlng"]);
            if (at == null) return Status("INVALID_REQUEST");
            return List("results", Gazetteer.Where(p => Metres(p, at) <= S.Settings.GeocodeRadiusMeters).OrderBy(p => Metres(p, at))
                .Select(p => new { formatted_address = p.FormattedAddress, geometry = Location(p), place_id = p.Id, types = p.Types }));
        }

        Dictionary<string, object> Directions(IQueryCollection q)
        {
            double[] from = LatLng(q["origin"]), to = LatLng(q["destination"]);
            if (from == null || to == null) return Status("INVALID_REQUEST");
            // Distance is the straight great-circle line between the two points, and the time
            // comes from the fixed CitySpeedKmh, unlike Google Directions, which follows roads and
            // honours mode and waypoints (both are ignored here). At the default 30 km/h, 1500 m
            // takes 1500 / 8.33 = 180 s, shown as "3 mins" and "1.5 km".
            int metres = (int)Math.Round(Geo.Metres(from[0], from[1], to[0], to[1]));
            int seconds = (int)Math.Round(metres / (S.Settings.CitySpeedKmh / 3.6));
            int minutes = Math.Max(1, (int)Math.Round(seconds / 60.0));
            string duration = minutes < 60 ? $"{minutes} min{(minutes == 1 ? "" : "s")}" : $"{minutes / 60} hour{(minutes >= 120 ? "s" : "")} {minutes % 60} mins";
            string distance = metres < 1000 ? $"{metres} m" : (metres / 1000.0).ToString("0.0", CultureInfo.InvariantCulture) + " km";
            var leg = new
            {
                distance = new { text = distance, value = metres }, duration = new { text = duration, value = seconds },
                start_location = new { lat = from[0], lng = from[1] }, end_location = new { lat = to[0], lng = to[1] },
            };
            // The single route has an empty summary, a leg with no steps and a polyline of just
            // the two end points. Google instead returns turn-by-turn steps and the shape of the
            // road.
            return List("routes", new object[] { new { summary = "", legs = new[] { leg }, overview_polyline = new { points = Geo.Polyline(new[] { from, to }) } } });
        }

        Dictionary<string, object> Nearby(IQueryCollection q)
        {
            var at = LatLng(q["location"]);
            if (at == null) return Status("INVALID_REQUEST");
            double radius = double.TryParse(q["radius"], NumberStyles.Float, CultureInfo.InvariantCulture, out double r) ? Math.Min(r, 50000) : 1000;
            string word = ((string)q["keyword"] ?? (string)q["name"] ?? "").Trim();
            return List("results", Gazetteer.Where(p => Metres(p, at) <= radius && Matches(p, word)).OrderBy(p => Metres(p, at)).Take(20)
                .Select(p => new { icon = Icon(p), geometry = Location(p), name = p.Name, id = p.Id, place_id = p.Id, reference = p.Id, vicinity = p.Vicinity, types = p.Types }));
        }

        bool Matches(Place p, string input) =>
            input.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .All(w => (p.Name + " " + p.FormattedAddress + " " + string.Join(" ", p.Types)).Contains(w, StringComparison.OrdinalIgnoreCase));

        Dictionary<string, object> Autocomplete(IQueryCollection q)
        {
            string input = ((string)q["input"] ?? "").Trim();
            if (input.Length == 0) return Status("INVALID_REQUEST");
            var at = LatLng(q["location"]);
            return List("predictions", Gazetteer.Where(p => Matches(p, input)).OrderBy(p => at == null ? 0 : Metres(p, at)).ThenBy(p => p.Name).Take(5)
                .Select(p => new
                {
                    description = IsAddress(p) ? p.FormattedAddress : p.Name + ", " + p.Vicinity,
                    id = p.Id, place_id = p.Id, reference = p.Id, types = IsAddress(p) ? p.Types.Append("geocode").ToArray() : p.Types,
                }));
        }

        Dictionary<string, object> Details(IQueryCollection q)
        {
            string id = (string)q["reference"] ?? (string)q["placeid"] ?? (string)q["place_id"];
            if (string.IsNullOrEmpty(id)) return Status("INVALID_REQUEST");
            var p = S.Places.FirstOrDefault(x => x.Id == id);
            if (p == null) return Status("NOT_FOUND");
            var reply = Status("OK");
            reply["result"] = new
            {
                id = p.Id, place_id = p.Id, reference = p.Id, name = p.Name, formatted_address = p.FormattedAddress,
                formatted_phone_number = p.Phone, geometry = Location(p), icon = Icon(p), vicinity = p.Vicinity, types = p.Types, website = p.Website,
            };
            return reply;
        }
    }
}
