/*
 * Turns typed search text into place suggestions and reports them through the ReloadData event.
 * Setting SearchTerms calls AutoComplete, which asks PlacesService for autocomplete results around
 * SearchLocation, while Search asks for nearby places instead. In both cases the results are split
 * by IsAddress into an address list and an other-places list before the event is raised. The event
 * is the only way results leave this class.
 */
using System;
using System.Linq;

using Newtonsoft.Json;

using ReactiveUI;
using System.Reactive;

using LanreLix.Core;

using RideShare.Core.API;
using RideShare.Core.Models;

namespace RideShare.Core
{
    public class AddressResolutionViewModel : ReactiveObject
    {
        public ReactiveCommand<object, Unit> ClearSearchCommand;
        private string _searchTerms;

        /// <summary>
        /// Both requests read this location's latitude and longitude, so it must be set before any
        /// search text is entered or Search is called.
        /// </summary>
        public Location SearchLocation;

        public GooglePlaceSearch SelectedGooglePlace;
        public Geocoding.Address GeocodedAddress;
        /// <summary>
        /// Handlers receive the address list first and the other places second. Nothing is raised
        /// when a request fails, since both error callbacks are empty.
        /// </summary>
        public event EventHandler<PlacesEventArgs> ReloadData;

        public string SearchTerms
        {
            get
            {
                return _searchTerms;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _searchTerms, value);
                // Every change of the search text fires a request, with no debounce, and replies
                // may come back in any order.
                this.AutoComplete();
            }
        }

        public AddressResolutionViewModel()
        {
            // Clearing goes through the SearchTerms setter rather than the field, so bound views
            // are notified of the empty text.
            this.ClearSearchCommand = ReactiveCommand.Create<object>(s => this.SearchTerms = string.Empty);
        }

        public void AutoComplete()
        {
            // Clearing the text sends no request, so the last list stays shown until new data
            // arrives.
            if (string.IsNullOrEmpty(this.SearchTerms))
            {
                return;
            }

            // The autocomplete type makes PlacesService send the text as the input parameter and
            // mark entries typed geocode as addresses.
            PlacesService.Instance.NearbyPlaces<GooglePlaceAutocompleteResult>(this.SearchTerms, 
                                                                               this.SearchLocation,
                                                                               (s) => 
                                                                               {
                                                                                   // The handler check happens when the reply arrives,
                                                                                   // not when the request starts, so subscribers added
                                                                                   // in between still get the results.
                                                                                   if (this.ReloadData != null)
                                                                                       this.ReloadData(this, new PlacesAutocompleteEventArgs(s.Where(p => p.IsAddress == true).ToList(), s.Where(p => !p.IsAddress).ToList()));
                                                                               },
                                                                               (Models.RESTError e) => 
                                                                               {
                                                                               });
        }

        public void Search()
        {
            // Search sends an empty keyword, so nearby results rest only on location and radius.
            PlacesService.Instance.NearbyPlaces<GooglePlaceSearchResult>(string.Empty, 
                                                                         this.SearchLocation,
                                                                         s => 
                                                                         {
                                                                             // Here the split depends on IsAddress as parsed for
                                                                             // search results, since PlacesService sets that flag
                                                                             // only for autocomplete entries.
                                                                             if (this.ReloadData != null) 
                                                                                 this.ReloadData (this, new PlacesSearchResultEventArgs (s.Where(p => p.IsAddress == true).ToList (), s.Where(p => !p.IsAddress).ToList ()));
                                                                         },
                                                                         (e) => 
                                                                         {
                                                                         });
        }
    }
}
