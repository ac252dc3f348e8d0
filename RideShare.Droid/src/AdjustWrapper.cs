/*
 * Satisfies IAdjustWrapper on Android. Both tracking methods take an event token and a parameter
 * dictionary, and revenue tracking also takes a value. Neither method does anything.
 */
using RideShare.Core;
using System.Collections.Generic;
using System.Reactive.Linq;

namespace RideShare.Droid
{
	public class AdjustWrapper: IAdjustWrapper
	{
		public AdjustWrapper ()
		{

		}

		public void TrackEvent (string eventToken, Dictionary<string, string> eventParameters)
		{
		}

		public void TrackRevenue (string eventToken, double revenueValue, Dictionary<string, string> eventParameters)
		{
		}
	}
}
