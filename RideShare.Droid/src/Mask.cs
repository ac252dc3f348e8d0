/*
 * Strips dots, hyphens, slashes and parentheses from a string, so "(11) 1234-5678" becomes "11
 * 12345678"; spaces are kept and a null input throws.
 */
using System;

namespace RideShare.Droid
{
    public abstract class Mask
    {
        public Mask()
        {
        }

        public static string unmask(string s) {
			return s.Replace(".", string.Empty)
					.Replace("-", string.Empty)
					.Replace("/", string.Empty)
					.Replace("(", string.Empty)
					.Replace(")", string.Empty);
		}
    }
}
