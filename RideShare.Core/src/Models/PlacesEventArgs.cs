/*
 * Event arguments that carry place results split into an address list and a places list, in typed
 * forms for nearby-search and autocomplete results. Each subclass's DataPlaces hides the base
 * field of the same name, so which list is read depends on the reference's static type.
 */
using System;
using System.Collections.Generic;
namespace RideShare.Core.Models
{
    public class PlacesSearchResultEventArgs : PlacesEventArgs
    {
        public List<GooglePlaceSearchResult> DataAddr;
        public List<GooglePlaceSearchResult> DataPlaces;

        /// <summary>
        /// Stores the list references as given, so later changes to those lists show through these
        /// fields.
        /// </summary>
        public PlacesSearchResultEventArgs(List<GooglePlaceSearchResult> dataAddr, 
                                           List<GooglePlaceSearchResult> dataPlaces)
        {
            this.DataAddr = dataAddr;
            this.DataPlaces = dataPlaces;
        }
    }

    public class PlacesAutocompleteEventArgs : PlacesEventArgs
    {
        public List<GooglePlaceAutocompleteResult> DataAddr;
        public List<GooglePlaceAutocompleteResult> DataPlaces;

        public PlacesAutocompleteEventArgs(List<GooglePlaceAutocompleteResult> dataAddr, 
                                           List<GooglePlaceAutocompleteResult> dataPlaces)
        {
            this.DataAddr = dataAddr;
            this.DataPlaces = dataPlaces;
        }
    }

    public class PlacesEventArgs : EventArgs
    {
        /// <summary>
        /// Never filled by the subclass constructors; these remain null unless a caller assigns
        /// them.
        /// </summary>
        public IEnumerable<GooglePlaceSearch> DataAddress;
        public IEnumerable<GooglePlaceSearch> DataPlaces;

        public PlacesEventArgs()
        {
        }
    }
}
