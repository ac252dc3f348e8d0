/*
 * Lets callers pass Location objects to an IGeocoderAdapter instead of raw coordinates. Each
 * method first checks its Location arguments for null. It then unpacks Latitude and Longitude and
 * forwards them to the matching adapter overload, passing any cancellation token through
 * unchanged. The adapter does the actual work, and these static methods keep no state of their
 * own.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace RideShare.Core.Geocoding
{
    public static class AsyncGeocoderAdapterExtensions
    {
        /// <summary>
        /// Reverses geocodes.
        /// </summary>
        /// <param name="geoCoder">The geo coder.</param>
        /// <param name="location">The location.</param>
        /// <returns></returns>
        public static Task<IEnumerable<Address>> ReverseGeocodeAsync(this IGeocoderAdapter geoCoder, Location location)
        {
            // The null check runs before any dereference, so a missing location raises
            // ArgumentNullException rather than NullReferenceException.
            if (location == null)
            {
                throw new ArgumentNullException("location");
            }
            return geoCoder.ReverseGeocodeAsync(location.Latitude, location.Longitude);
        }

        /// <summary>
        /// Reverses geocodes.
        /// </summary>
        /// <param name="geoCoder">The geo coder.</param>
        /// <param name="location">The location.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        public static Task<IEnumerable<Address>> ReverseGeocodeAsync(this IGeocoderAdapter geoCoder, Location location,
            CancellationToken cancellationToken)
        {
            if (location == null)
            {
                throw new ArgumentNullException("location");
            }
            return geoCoder.ReverseGeocodeAsync(location.Latitude, location.Longitude, cancellationToken);
        }

        public static Task<ArrivalTime> CalculateArrivalTimeAsync(this IGeocoderAdapter geoCoder, Location locationSource, Location locationDestiny)
        {
            if (locationSource == null || locationDestiny == null)
            {
                // The same name, "location", is reported whichever of the two arguments was null.
                throw new ArgumentNullException("location");
            }
            // Source coordinates come first, then destination, each with latitude before
            // longitude, matching the adapter's parameter order.
            return geoCoder.CalculateArrivalTimeAsync(locationSource.Latitude, locationSource.Longitude, locationDestiny.Latitude , locationDestiny.Longitude);
        }

        public static Task<ArrivalTime> CalculateArrivalTimeAsync(this IGeocoderAdapter geoCoder, Location locationSource, Location locationDestiny,
            CancellationToken cancellationToken)
        {
            if (locationSource == null || locationDestiny == null)
            {
                throw new ArgumentNullException("location");
            }
            // The token is forwarded as given, so the adapter decides how cancellation is
            // observed.
            return geoCoder.CalculateArrivalTimeAsync(locationSource.Latitude, locationSource.Longitude, locationDestiny.Latitude, locationDestiny.Longitude, cancellationToken);
        }
    }
}
