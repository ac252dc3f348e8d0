/*
 * Converts between coordinates and geohash strings by halving the longitude and latitude ranges in
 * turn, one bit per halving and five bits per character.
 */
using System;
using System.Text;

namespace RideShare.Core
{
	/// <summary>
	/// Standard base-32 geohash: bits alternate longitude and latitude, longitude first.
	/// </summary>
	public static class Geohash
	{
		private const string Base32 = "0123456789bcdefghjkmnpqrstuvwxyz";

		public static string Encode (double latitude, double longitude, int precision = 12)
		{
			double[] lat = { -90, 90 }, lon = { -180, 180 };
			var hash = new StringBuilder ();
			bool even = true;
			int bit = 0, ch = 0;

			// Each pass adds one bit, so precision 12 gives 60 bits, 30 per axis. A value equal to
			// the midpoint goes to the upper half.
			while (hash.Length < precision) {
				double[] range = even ? lon : lat;
				double value = even ? longitude : latitude;
				double mid = (range [0] + range [1]) / 2;
				ch <<= 1;
				if (value >= mid) {
					ch |= 1;
					range [0] = mid;
				} else {
					range [1] = mid;
				}
				even = !even;
				if (++bit == 5) {
					// Example for (0, 0): the bits 1, 1, 0, 0, 0 make 24, which is character s.
					hash.Append (Base32 [ch]);
					bit = 0;
					ch = 0;
				}
			}
			return hash.ToString ();
		}

		/// <summary>
		/// Returns the centre of the cell as { latitude, longitude }.
		/// </summary>
		public static double[] Decode (string geohash)
		{
			double[] lat = { -90, 90 }, lon = { -180, 180 };
			bool even = true;

			// The input is lower-cased first, so upper case is accepted. An empty string decodes
			// to the centre of the whole map, {0, 0}.
			foreach (char c in geohash.ToLowerInvariant ()) {
				int cd = Base32.IndexOf (c);
				if (cd < 0)
					throw new ArgumentException ("Invalid geohash: " + geohash, "geohash");
				// The masks 16 down to 1 read the five bits highest first, in the order Encode
				// wrote them.
				for (int mask = 16; mask > 0; mask >>= 1) {
					double[] range = even ? lon : lat;
					double mid = (range [0] + range [1]) / 2;
					if ((cd & mask) != 0)
						range [0] = mid;
					else
						range [1] = mid;
					even = !even;
				}
			}
			return new [] { (lat [0] + lat [1]) / 2, (lon [0] + lon [1]) / 2 };
		}
	}
}
