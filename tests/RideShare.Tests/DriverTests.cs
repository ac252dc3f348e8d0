/*
 * Driver-side app tests: a simulated phone is driven by text commands and its screen text is read
 * back, while the other user is played through HTTP calls and PubNub polling. Each test builds a
 * World in a using block and disposes it at the end. Driving puts Dana on the driver map.
 * Requesting then waits until the server lists her near the Town Hall and posts Alex's ride, so it
 * must follow Driving. Passenger notes a timetoken when built, so Messages only returns what was
 * published after that.
 */
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace RideShare.Tests
{
	/// <summary>
	/// The driver's jobs through the app; the passenger's side is played by plain HTTP calls as Alex.
	/// </summary>
	public class DriverTests
	{
		[Fact]
		public void DriverModeLogsInSendsPositionsAndLogsOut()
		{
			using (var world = new World()) {
				var dana = world.Phone("1000002", "Dana", "Driver").SignedIn("-33.8718 151.2067");
				dana.Do("check DriverMode on");
				// The first time the preferences screen (no view) lies over the driver map; back returns to the map.
				dana.WaitFor("DrawerActivity \"DRIVER MODE\"");
				Assert.DoesNotContain("MapView", dana.Screen);
				var map = dana.Do("back");
				Assert.Contains("driverHomeMapView", map);
				Assert.DoesNotContain("MapView map ", map);
				var alex = new Passenger(world);
				// Until keeps polling until the nearest-driver search finds exactly one driver,
				// which happens once Dana's position has reached the server.
				World.Until(() => alex.Call("GET", "driver/nearest/" + World.TownHall).AsArray().Count == 1);

				dana.Do("check DriverMode off");
				dana.WaitFor("request_ride_layout");
				// Turning driver mode off must drop Dana from the nearest-driver list, so the
				// count goes back to zero.
				World.Until(() => alex.Call("GET", "driver/nearest/" + World.TownHall).AsArray().Count == 0);
			}
		}

		[Fact]
		public void NoDriverAppliesAndThenDrives()
		{
			using (var world = new World()) {
				// The default phone is Alex, who has no driver profile, so switching driver mode
				// on opens the application form and the switch stays off.
				var alex = world.Phone().SignedIn("-33.8718 151.2067");
				alex.Do("check DriverMode on");
				alex.WaitFor("DrawerActivity \"BECOME A DRIVER\"");
				Assert.Contains("DriverMode off", alex.Screen);
				alex.Do("select edCity 1");
				alex.Do("select edHowDidUHear 3");
				alex.Do("type edModeCar Toyota Corolla 2012");
				alex.Do("type edAbout Ten years without a scratch");
				alex.Do("tap btnApply");
				alex.WaitFor("dialog \"Thank you\"");
				alex.Do("tap OK");
				alex.WaitFor("request_ride_layout");

				alex.Do("check DriverMode on");
				alex.WaitFor("DrawerActivity \"DRIVER MODE\"");
				Assert.Contains("driverHomeMapView", alex.Do("back"));
				// The caller signs in with Dana's id, 1000002, and is only used to query the
				// nearest-driver list.
				var dana = new Passenger(world, "1000002");
				World.Until(() => dana.Call("GET", "driver/nearest/" + World.TownHall).AsArray().Count == 1);
			}
		}

		[Fact]
		public void OfferAcceptedRiddenWithTollAndPassengerRated()
		{
			using (var world = new World()) {
				var dana = Driving(world);
				var alex = Requesting(world);
				var offer = dana.WaitFor("acceptRideLayout");
				Assert.Contains("acceptRideFirstname \"Alex Rider\"", offer);
				Assert.Contains("passengerRatingBar rating 4.5", offer);
				Assert.Contains("sound playing", offer);
				// The accept button counts down; polling every 0.3 s until it shows a number from
				// 10 to 29 proves the countdown text is rendered.
				World.Until(() => Regex.IsMatch(dana.Do("wait 0.3"), "acceptRideBtn \"[12][0-9]\""));

				dana.Do("tap acceptRideBtn");
				var ride = dana.WaitFor("I HAVE ARRIVED");
				Assert.Contains("passenger_name \"Alex Rider\"", ride);
				Assert.Contains("passenger_origin \"483 George St, Sydney NSW 2000, Australia\"", ride);
				Assert.Contains("passenger_rating rating 4.5", ride);
				Assert.Contains("driver_eta_text \"ETA: 3 minutes\"", dana.WaitFor("ETA: "));
				// The camera keeps the moving driver and the passenger in view.
				dana.Do("gps -33.8760 151.2080");
				// The expected camera centre is halfway between the new fix and -33.8732,151.2061.
				// For example, (-33.8760 + -33.8732) / 2 = -33.8746.
				dana.WaitFor("driver_map_view camera -33.8746,151.20705");
				dana.Do("tap button_i_have_arrived");
				dana.WaitFor("PASSENGER IS IN");
				dana.Do("tap button_passenger_is_in");
				dana.Do("tap Yes");
				dana.WaitFor("RIDE IS OVER");
				// Queen Victoria Building to the Opera House, about 1.85 km.
				dana.Do("gps -33.8718 151.2067");
				// The pause puts ride time between the two fixes, so the time part of the fare is
				// not zero.
				dana.Do("wait 1.1");
				dana.Do("gps -33.8568 151.2153");
				dana.Do("tap button_ride_is_over");
				dana.Do("tap Yes");
				dana.WaitFor("dialog \"Toll\"");
				// This 4.50 toll is part of the suggested donation asserted at the end.
				dana.Do("type dialogText 4.50");
				dana.Do("tap Ok");
				dana.WaitFor("btSendRate");
				dana.Do("rate passengerRatingView 4");
				dana.Do("tap btSendRate");
				dana.WaitFor("driverHomeMapView");

				// 4 + 1.6 a km + 0.3 a minute + the toll.
				var finished = alex.Messages().Single(m => (string)m["status"] == "finished");
				Assert.Equal(11, (double)finished["suggested_donation"]);
			}
		}

		[Fact]
		public void DriverCancelTellsThePassenger()
		{
			using (var world = new World()) {
				var dana = Driving(world);
				// Dana moves before the request, so the offer must show her pin at this fix and
				// not at the sign-in position.
				dana.Do("gps -33.8740 151.2070");
				var alex = Requesting(world);
				// The offer shows Dana's pin where she is now, once.
				var offer = dana.WaitFor("acceptRideLayout");
				Assert.Single(Regex.Matches(offer, "ic_launcher"));
				Assert.Contains("marker \"\" -33.874,151.207 ic_launcher", offer);
				dana.Do("tap acceptRideBtn");
				dana.WaitFor("I HAVE ARRIVED");
				dana.Do("menu CANCEL");
				dana.Do("tap Cancel Ride");
				dana.WaitFor("You canceled the ride");
				Assert.Contains(alex.Messages(), m => (string)m["status"] == "canceled");
				dana.Do("tap OK");
				dana.WaitFor("driverHomeMapView");
			}
		}

		[Fact]
		public void UnfinishedRideComesBackAtSignIn()
		{
			using (var world = new World()) {
				var dana = Driving(world);
				Requesting(world);
				dana.WaitFor("acceptRideLayout");
				dana.Do("tap acceptRideBtn");
				dana.WaitFor("I HAVE ARRIVED");
				dana.Do("tap button_i_have_arrived");
				dana.WaitFor("PASSENGER IS IN");
				// Dana's phone goes away mid-ride. The new phone has to log in again and gets the
				// ride back from the server.
				dana.Dispose();

				var again = world.Phone("1000002", "Dana", "Driver");
				again.LogIn();
				again.Do("gps -33.8718 151.2067");
				again.WaitFor("You have an unfinished ride");
				again.Do("tap OK");
				var ride = again.WaitFor("PASSENGER IS IN");
				Assert.Contains("passenger_name \"Alex Rider\"", ride);
				// Driver mode shows as on even though this phone never switched it on.
				Assert.Contains("DriverMode on", ride);
				again.Do("tap button_passenger_is_in");
				again.Do("tap Yes");
				again.WaitFor("RIDE IS OVER");
				again.Do("tap button_ride_is_over");
				again.Do("tap Yes");
				again.WaitFor("dialog \"Toll\"");
				again.Do("tap No tolls");
				again.WaitFor("btSendRate");
				again.Do("tap btSendRate");
				var map = again.WaitFor("driverHomeMapView");
				// Driver mode was entered once: one driver login, one wake lock.
				Assert.Single(Regex.Matches(map, "wake lock:"));
			}
		}

		/// <summary>Dana signed in, in driver mode on the driver map.</summary>
		static Phone Driving(World world)
		{
			var dana = world.Phone("1000002", "Dana", "Driver").SignedIn("-33.8718 151.2067");
			dana.Do("check DriverMode on");
			dana.WaitFor("DrawerActivity \"DRIVER MODE\"");
			// On first entry the preferences screen lies over the driver map, and back closes it.
			dana.Do("back");
			dana.WaitFor("driverHomeMapView");
			return dana;
		}

		/// <summary>Alex with a card, listening on his channel, once his ride request at the Town Hall is taken.</summary>
		static Passenger Requesting(World world)
		{
			var alex = new Passenger(world);
			alex.AddCard("4111111111111111");
			// This wait blocks the request until a driver is listed near the Town Hall, so it
			// depends on Driving having run first.
			World.Until(() => alex.Call("GET", "driver/nearest/" + World.TownHall).AsArray().Count == 1);
			alex.Call("POST", "ride", new { address = "483 George St, Sydney NSW 2000, Australia", position = World.TownHall });
			return alex;
		}

		/// <summary>A user played by HTTP calls, subscribed to their PubNub channel from now on.</summary>
		sealed class Passenger : Caller
		{
			/// <summary>
			/// The channel comes from the login answer and the subscribe key from the area lookup,
			/// and both stay fixed for the Passenger's lifetime.
			/// </summary>
			readonly string channel, subscribeKey;
			string timetoken;

			public Passenger(World world, string facebookId = "1000001") : base(world, facebookId)
			{
				channel = (string)Login["channel_hash"];
				subscribeKey = (string)Call("GET", "area/" + World.TownHall)["subscribe_key"];
				// A PubNub subscribe with timetoken 0 returns an empty message list and the
				// current timetoken. Only the timetoken is kept, so earlier messages are never
				// seen.
				timetoken = (string)Call("GET", "subscribe/" + subscribeKey + "/" + channel + "/0/0")[1];
			}

			/// <summary>The messages published on the channel since the last call.</summary>
			public JsonNode[] Messages()
			{
				var answer = Call("GET", "subscribe/" + subscribeKey + "/" + channel + "/0/" + timetoken);
				// Advancing the timetoken means each call returns only messages newer than the
				// previous call. Asking twice does not return the same message again.
				timetoken = (string)answer[1];
				return answer[0].AsArray().ToArray();
			}
		}
	}
}
