/*
 * Converts non-negative longs to and from lowercase base-36 text, using 0-9 then a-z as digits.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace RideShare.Core
{
    public static class Base36
    {
        private const string CharList =
            "0123456789abcdefghijklmnopqrstuvwxyz";

        public static string Encode(long input)
        {
            if (input < 0)
            {
                throw new ArgumentOutOfRangeException("input", input,
                                                      "input cannot be negative");
            }

            char[] clistarr = CharList.ToCharArray();
            // Digits come out least significant first, so a stack reverses them: 71 gives 35
            // ('z'), then 1 ('1'), which reads "1z". The do-while makes 0 encode as "0".
            var result = new Stack<char>();
            do
            {
                result.Push(clistarr[input % 36]);
                input /= 36;
            } while (input != 0);
            return new string(result.ToArray());
        }

        public static long Decode(string input)
        {
            // Input is lowercased first, so "1Z" decodes like "1z": 35·1 + 1·36 = 71.
            var reversed = input.ToLower().ToCharArray().Reverse();

            long result = 0;
            int pos = 0;
            foreach (char c in reversed)
            {
                result += CharList.IndexOf(c) * (long)Math.Pow(36, pos);
                pos++;
            }
            return result;
        }
    }
}
