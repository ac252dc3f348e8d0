/*
 * Checks that the geocoder adapter extensions throw ArgumentNullException for a null location even
 * when the adapter itself is null, so each check runs before the adapter is used.
 */
using System;
using System.Threading;
using RideShare.Core.Geocoding;
using Xunit;

namespace RideShare.Tests
{
	public class GeocodingTests
	{
		[Fact]
		public void ExtensionsRejectANullLocation()
		{
			IGeocoderAdapter adapter = null;
			var here = new Rocket.Library.Common.Location(-23.56, -46.65);
			// The cast to Location picks that overload, and the cast to object gives each lambda a
			// result for Assert.Throws.
			Assert.Throws<ArgumentNullException>(() => (object)adapter.ReverseGeocodeAsync((Rocket.Library.Common.Location)null));
			Assert.Throws<ArgumentNullException>(() => (object)adapter.ReverseGeocodeAsync(null, CancellationToken.None));
			Assert.Throws<ArgumentNullException>(() => (object)adapter.CalculateArrivalTimeAsync(here, null));
			Assert.Throws<ArgumentNullException>(() => (object)adapter.CalculateArrivalTimeAsync(null, here, CancellationToken.None));
		}
	}
}
