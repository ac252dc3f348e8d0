/*
 * Routes geocoding requests through an IGeocoderAdapter taken from the Splat service locator.
 * Instance creates one shared service on first use, and its constructor resolves the adapter once.
 * Each public method passes its arguments straight to the adapter and returns the adapter's task
 * without awaiting or altering it.
 */
using RideShare.Core.Geocoding;
using System;
using System.Reactive;
using System.Threading.Tasks;
using Splat;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using RideShare.Core.Models;
using System.Collections.Generic;
using System.Threading;
using System.Net.Http;
using Newtonsoft.Json;

namespace RideShare.Core
{
	public class GeocodeService
	{
		/// <summary>
		/// Lazy&lt;T&gt; with the default mode runs the factory once even under concurrent first
		/// access, so every caller of Instance gets the same object.
		/// </summary>
		static readonly Lazy<GeocodeService> _Instance = new Lazy<GeocodeService>(() => new GeocodeService());

		IGeocoderAdapter adapter;

		public GeocodeService()
		{
			// The adapter is fixed when the service is built, so it must be registered in the
			// locator before the first read of Instance.
			adapter = Locator.Current.GetService<IGeocoderAdapter>();
		}

		#region Public
		public static GeocodeService Instance {
			get { return _Instance.Value; }
		}

		/// <summary>
		/// Only ClientId and CryptoKey from the config reach the adapter.
		/// </summary>
		public void SetBusinessKey(GeoCoderConfig config)
		{
			adapter.SetBusinessKey(config.ClientId, config.CryptoKey);
		}

        public Task<IEnumerable<Address>> ReverseGeocode(Location location)
        {
            return adapter.ReverseGeocodeAsync(location);
        }

        public Task<IEnumerable<Address>> ReverseGeocode(Location location, CancellationToken cancellationToken)
        {
            return adapter.ReverseGeocodeAsync(location, cancellationToken);
        }

        public Task<ArrivalTime> CalculateArrivalTime(Location locationSource, Location locationDestiny)
        {
            return adapter.CalculateArrivalTimeAsync(locationSource, locationDestiny);
        }

        public Task<ArrivalTime> CalculateArrivalTime(Location locationSource, Location locationDestiny, CancellationToken cancellationToken)
        {
            return adapter.CalculateArrivalTimeAsync(locationSource, locationDestiny, cancellationToken);
        }

		#endregion
	}
}
