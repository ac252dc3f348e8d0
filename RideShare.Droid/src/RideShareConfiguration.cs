/*
 * Internal class with only an empty constructor; it holds no state.
 */
using Rocket.Library.Pubnub;

namespace RideShare.Droid
{
	class RideShareConfiguration
	{
		public RideShareConfiguration ()
		{
		}
	}
}
