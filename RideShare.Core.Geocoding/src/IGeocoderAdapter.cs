using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace RideShare.Core.Geocoding
{
    /// <summary>
    /// Contract for a mapping provider; credentials are set through SetBusinessKey rather than
    /// passed with each call.
    /// </summary>
    public interface IGeocoderAdapter
    {
        /// <summary>
        /// Sets the business key.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="cryptoKey">The crypto key.</param>
        void SetBusinessKey(String clientId, String cryptoKey);

        /// <summary>
        /// Reverses the geocode asynchronously.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <returns></returns>
        Task<IEnumerable<Address>> ReverseGeocodeAsync(double latitude, double longitude);

        /// <summary>
        /// Reverses the geocode asynchronously.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        Task<IEnumerable<Address>> ReverseGeocodeAsync(double latitude, double longitude, CancellationToken cancellationToken);

        /// <summary>
        /// Source coordinates come before destination, latitude before longitude in each pair.
        /// </summary>
        Task<ArrivalTime> CalculateArrivalTimeAsync(double latitudeSource, double longitudeSource, double latitudeDestiny, double longitudeDestiny);

        /// <summary>
        /// Same estimate as the overload without a token, but the call can be cancelled through the
        /// token.
        /// </summary>
        Task<ArrivalTime> CalculateArrivalTimeAsync(double latitudeSource, double longitudeSource, double latitudeDestiny, double longitudeDestiny, CancellationToken cancellationToken);
    }
}
