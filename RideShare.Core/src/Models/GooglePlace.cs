/*
 * Turns single JSON entries from the Google Places API into model objects: a nearby-search entry
 * becomes a GooglePlaceSearchResult and an autocomplete prediction becomes a
 * GooglePlaceAutocompleteResult, both keeping the id, reference, name and types they share in
 * GooglePlaceSearch. Each ParseFromJson reads its keys directly, so a missing key other than
 * "vicinity" makes the call throw and callers must catch per entry.
 */
using System;

using RideShare.Core.Models;
using Newtonsoft.Json.Linq;

namespace RideShare.Core.Models
{
    public class GooglePlaceSearchResult : GooglePlaceSearch
    {
        public string Icon { get; set; }
        public string Address { get; set; }

        public GooglePlaceSearchResult()
            : base()
        {
        }

        public static GooglePlaceSearchResult ParseFromJson(JToken json)
        {
            GooglePlaceSearchResult result = new GooglePlaceSearchResult ();

            result.Icon = json ["icon"].ToString ();

            result.Location = new Location (Convert.ToDouble (json ["geometry"] ["location"] ["lat"].ToString ()),
                                            Convert.ToDouble (json ["geometry"] ["location"] ["lng"].ToString ()));
            result.Name = json ["name"].ToString ();
            result.Id = json ["id"].ToString ();
            result.Reference = json ["reference"].ToString ();
            // "vicinity" is the only key checked for absence; without it Address becomes an empty
            // string instead of throwing.
            result.Address = json ["vicinity"] == null ? string.Empty : json ["vicinity"].ToString ();
            result.Types = json ["types"].ToObject<string[]> ();

            return result;
        }
    }

    public class GooglePlaceAutocompleteResult : GooglePlaceSearch
    {
        public GooglePlaceAutocompleteResult()
            : base()
        {
        }

        /// <summary>
        /// Predictions carry no coordinates or icon, so Location stays null and Name is taken from
        /// the prediction's description text.
        /// </summary>
        public static GooglePlaceAutocompleteResult ParseFromJson(JToken json)
        {
            GooglePlaceAutocompleteResult result = new GooglePlaceAutocompleteResult ();

            result.Name = json ["description"].ToString ();
            result.Id = json ["id"].ToString ();
            result.Reference = json ["reference"].ToString ();
            result.Types = json ["types"].ToObject<string[]> ();

            return result;
        }
    }

    public class GooglePlaceSearch
    {
        public string Id { get; set; }

        public string Reference { get; set; }

        public string Name { get; set; }

        public string[] Types { get; set; }

        public Location Location { get; set; }

        /// <summary>
        /// Stays false unless set; PlacesService sets it for autocomplete results whose types
        /// include "geocode".
        /// </summary>
        public bool IsAddress;
    }
}
