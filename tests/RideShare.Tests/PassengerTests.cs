/*
 * Covers the passenger flows on a device process: the home map's address and nearest-driver text,
 * pickup search, requesting and following a ride through to payment, cancelling, and a pending
 * donation met at start-up. The driver's side is played through World.OnDuty and Caller: their
 * HTTP calls accept, start and finish the ride, and their UDP datagrams move the car. Request taps
 * through the agreement screen, and RideHash polls the server until the ride exists, so the
 * driver's calls have a hash to act on.
 */
using System.Text.Json.Nodes;
using Xunit;

namespace RideShare.Tests
{
	/// <summary>
	/// The passenger's jobs on the device; the driver, Dana, is played by plain HTTP and UDP calls to the server.
	/// </summary>
	public class PassengerTests
	{
		[Fact]
		public void HomeShowsTheAddressAndTheNearestDriver()
		{
			using (var world = new World()) {
				var alex = world.Phone().SignedIn();
				// With no driver on duty the home text says all drivers are busy, and a request
				// shows the same error in the HUD.
				alex.WaitFor("All drivers are busy right now.");
				alex.Do("tap requestRideButton");
				alex.WaitFor("hud error: All drivers are busy right now");
				alex.WaitFor("requestRideButton");
				// A point with no address shows Address not found. A point outside any area shows
				// the not-available text and refuses requests.
				alex.Do("pan -33.8985 151.2330");
				alex.WaitFor("address_text \"Address not found\"");
				alex.Do("pan -37.8136 144.9631");
				alex.WaitFor("CyveTix is not available on this area yet.");
				alex.Do("tap requestRideButton");
				alex.WaitFor("hud error: CyveTix is not available in this area yet");
				alex.WaitFor("requestRideButton");
				// OnDuty returns only once the server lists the driver as nearest, so the
				// nearest-driver text can follow the next pan.
				world.OnDuty(-33.8718, 151.2067);
				alex.Do("pan -33.8568 151.2153");
				var screen = alex.WaitFor("Nearest driver is 5 minutes away.");
				Assert.Contains("address_text \"Bennelong Point, Sydney NSW 2000, Australia\"", screen);
				// The car marker sits at the driver's UDP position and has an empty title on the
				// home map.
				Assert.Contains("marker \"\" -33.8718,151.2067 ic_pin_car", screen);
			}
		}

		[Fact]
		public void PickupSearchMovesTheMapToTheTappedPlace()
		{
			using (var world = new World()) {
				var alex = world.Phone();
				alex.LogIn();
				// Opened and closed before the first GPS fix; then that fix alone moves the map.
				alex.Do("tap address_text");
				alex.WaitFor("AddressResolutionActivity");
				alex.Do("back");
				alex.Do("gps -33.8732 151.2061");
				alex.WaitFor("Welcome to Sydney");
				alex.Do("tap OK");
				alex.Do("gps -33.8568 151.2153");
				Assert.Contains("map camera -33.8732,151.2061", alex.Do("wait 1"));

				alex.Do("tap address_text");
				alex.WaitFor("AddressResolutionActivity");
				// The screen asks for the places near and for its address at once, and each key asks again; replies
				// come in any order, but every prefix of "queen" finds the building.
				for (int i = 0; !alex.Screen.Contains("Queen Victoria Building, 455 George St, Sydney"); i++) {
					// Up to 10 rounds of typing and a 0.5 s wait, then the test fails, showing the
					// screen.
					Assert.True(i < 10, alex.Screen);
					alex.Do("type addressSearch queen");
					alex.Do("wait 0.5");
				}
				alex.Do("tap Queen Victoria Building, 455 George St, Sydney");
				// Tapping a result returns to the map centred on that place, and the address line
				// follows.
				Assert.Contains("map camera -33.8718,151.2067", alex.WaitFor("DrawerActivity"));
				alex.WaitFor("address_text \"455 George St, Sydney NSW 2000, Australia\"");
			}
		}

		[Fact]
		public void RideIsRequestedFollowedAndFinished()
		{
			using (var world = new World()) {
				// The driver is on duty before the phone starts, so the car marker is there to
				// wait for.
				var dana = world.OnDuty(-33.8718, 151.2067);
				var alex = world.Phone().SignedIn();
				alex.WaitFor("ic_pin_car");
				Request(alex);
				// The first request finds no card, so the app offers to add one. After adding it,
				// the test goes back to the map (row 0) and requests again.
				alex.WaitFor("ADD CREDIT CARD");
				alex.Do("tap ADD CREDIT CARD");
				alex.WaitFor("cardListView");
				alex.AddCard("4111111111111111");
				alex.Do("tap left_drawer 0");
				alex.WaitFor("ic_pin_car");
				Request(alex);
				// RideHash waits until the server knows the ride, so the accept call below has a
				// hash.
				var hash = RideHash(world, alex);
				Assert.Contains("wait_driver_layout", alex.Screen);

				dana.Call("POST", "ride/" + hash + "/accept");
				// The minutes count from the driver to the pickup: as the driver moves away they
				// rise from 3 to 4 to 5.
				var screen = alex.WaitFor("arriving in 3 minutes");
				alex.WaitFor("driver_profile_image image CircleDrawable");
				alex.WaitFor("driver_carphoto image bitmap");
				Assert.Contains("driver_name \"Dana Driver\"", screen);
				Assert.Contains("driver_rating rating 4.9", screen);
				Assert.Contains("marker \"Driver\" -33.8718,151.2067 ic_pin_car", screen);
				// Calling the driver opens a CALL intent with the driver's number.
				Assert.Contains("intent: android.intent.action.CALL data=tel:+61400000002", alex.Do("tap driver_call_button"));
				dana.Move(-33.8840, 151.2000);
				// Marker coordinates print without trailing zeros: -33.8840 shows as -33.884.
				Assert.Contains("marker \"Me\" -33.8732,151.2061", alex.WaitFor("marker \"Driver\" -33.884,151.2"));
				alex.WaitFor("arriving in 4 minutes");
				// The map has moved to hold both markers; the arrival time is still to the pickup.
				dana.Move(-33.8900, 151.2000);
				alex.WaitFor("marker \"Driver\" -33.89,151.2");
				alex.WaitFor("arriving in 5 minutes");

				dana.Call("POST", "ride/" + hash + "/arrived");
				alex.WaitFor("Your driver has arrived!");
				alex.Do("tap OK");
				dana.Call("POST", "ride/" + hash + "/start");
				// Once the ride starts, the passenger's marker is gone and the camera sits at the
				// phone's GPS point.
				Assert.DoesNotContain("marker \"Me\"", alex.WaitFor("map camera -33.8732,151.2061"));
				dana.Call("POST", "ride/" + hash + "/finish", new { toll_amount = 2 });
				screen = alex.WaitFor("DonateAndRateActivity");
				// A toll of 2 gives $6 here and a toll of 6 gives $10 in the pending-donation
				// test, both matching 4 plus the toll.
				Assert.Contains("Suggested donation is $6", screen);
				// The card added earlier shows as the payment card before DONATE.
				alex.WaitFor("**** 1111");
				alex.Do("menu DONATE");
				alex.WaitFor("requestRideButton");
			}
		}

		[Fact]
		public void RequestAndAcceptedRideAreCanceled()
		{
			// Cancelling an accepted ride is free for no minute here: the server answers 402 and the app force-cancels.
			using (var world = new World("free_cancel_minutes", 0)) {
				var dana = world.OnDuty(-33.8718, 151.2067);
				// The card is added by HTTP for the same account, so the app's requests do not
				// stop at the card prompt.
				new Caller(world).AddCard("4111111111111111");
				var alex = world.Phone().SignedIn();
				alex.WaitFor("ic_pin_car");
				Request(alex);
				RideHash(world, alex);
				// No driver mode while a ride is requested: the switch goes back off.
				Assert.Contains("DriverMode off", alex.Do("check DriverMode on"));
				// The cancel button may not answer at first, so it is tapped again every 0.2 s
				// until the confirm dialog appears.
				while (!alex.Do("tap cancelRequestRideButton").Contains("Are you sure you want to cancel this ride request?"))
					alex.Do("wait 0.2");
				alex.Do("tap Yes");
				alex.WaitFor("requestRideButton");
				// ERR0038 is the answer RideHash waits past, meaning the server holds no ride;
				// false makes the call expect a failing status.
				Assert.Contains("ERR0038", new Caller(world).Call("GET", "ride/status", null, false).ToJsonString());

				alex.WaitFor("ic_pin_car");
				Request(alex);
				var hash = RideHash(world, alex);
				dana.Call("POST", "ride/" + hash + "/accept");
				alex.WaitFor("driver_name \"Dana Driver\"");
				alex.Do("tap driver_cancelRideButton");
				// Even with no free minutes the accepted ride ends, as the status check after it
				// shows.
				alex.Do("tap Cancel Ride");
				alex.WaitFor("requestRideButton");
				Assert.Contains("ERR0038", new Caller(world).Call("GET", "ride/status", null, false).ToJsonString());
			}
		}

		[Fact]
		public void PendingDonationAtWakeUpIsRatedAndSent()
		{
			using (var world = new World()) {
				var dana = world.OnDuty(-33.8718, 151.2067);
				// The ride is made and finished entirely by HTTP before any phone starts, so it is
				// pending when the app first signs in.
				var passenger = new Caller(world);
				passenger.AddCard("4111111111111111");
				passenger.AddCard("5555555555554444");
				var hash = passenger.Call("POST", "ride", new { position = World.TownHall, address = "483 George St" })["hash"];
				dana.Call("POST", "ride/" + hash + "/accept");
				dana.Call("POST", "ride/" + hash + "/start");
				dana.Call("POST", "ride/" + hash + "/finish", new { toll_amount = 6 });

				var alex = world.Phone().SignedIn();
				// A toll of 6 suggests $10. One tap on + makes 11, and four taps on − bring it
				// down to 7.
				var screen = alex.WaitFor("donationValueTextView \"$10\"");
				Assert.Contains("driverName \"Dana Driver\"", screen);
				Assert.Contains("Suggested donation is $10", screen);
				alex.WaitFor("[1] **** **** **** 4444");
				alex.Do("tap increaseDonationButton");
				Assert.Contains("donationValueTextView \"$11\"", alex.Screen);
				for (int i = 0; i < 4; i++)
					alex.Do("tap decreaseDonationButton");
				Assert.Contains("donationValueTextView \"$7\"", alex.Screen);
				// Another tap on − would go below 7, which is 70% of $10, so the capped message
				// appears.
				Assert.Contains("capped to 70%", alex.Do("tap decreaseDonationButton"));
				alex.Do("tap OK");
				alex.Do("rate ratingBar 3");
				// Index 1 is the second card, the one ending 4444.
				alex.Do("select cardsSpinner 1");
				alex.Do("menu DONATE");
				alex.WaitFor("DrawerActivity");
				// After DONATE the area reply no longer lists pending donations.
				Assert.DoesNotContain("pending_donations", passenger.Call("GET", "area/" + World.TownHall).ToJsonString());
				// Disposing ends the device process but keeps its data folder, so the next phone
				// can start again on it.
				alex.Dispose();

				// Another finished ride, and Alex has removed his cards: DONATE has no card to pay with.
				hash = passenger.Call("POST", "ride", new { position = World.TownHall, address = "483 George St" })["hash"];
				dana.Call("POST", "ride/" + hash + "/accept");
				dana.Call("POST", "ride/" + hash + "/start");
				dana.Call("POST", "ride/" + hash + "/finish", new { toll_amount = 0 });
				// Every card is deleted by HTTP, so the restarted app has no card to pay the
				// donation with.
				foreach (var card in passenger.Call("GET", "payment")["credit_cards"].AsArray())
					passenger.Call("DELETE", "payment/" + card["hash"]);
				// Starting on the same DataDir resumes the saved sign-in: only a GPS fix is sent,
				// and the donation screen appears.
				var again = world.Phone(dataDir: alex.DataDir);
				again.Do("gps -33.8732 151.2061");
				again.WaitFor("DonateAndRateActivity");
				again.Do("wait 1");
				again.Do("menu DONATE");
				again.WaitFor("There was an error trying to send your donation");
			}
		}

		static void Request(Phone alex)
		{
			// Each request passes through an agreement screen with an I AGREE button.
			alex.Do("tap requestRideButton");
			alex.WaitFor("I AGREE");
			alex.Do("tap I AGREE");
		}

		/// <summary>The hash of Alex's ride once the server has it, after the app had time to listen for its events.</summary>
		static string RideHash(World world, Phone alex)
		{
			var http = new Caller(world);
			JsonNode status;
			// With ok null, ride/status may succeed or fail. An ERR0038 reply means the ride is
			// not there yet, so the device gets 0.2 s and the server is asked again.
			while ((status = http.Call("GET", "ride/status", null, null)).ToJsonString().Contains("ERR0038"))
				alex.Do("wait 0.2");
			alex.Do("wait 0.5");
			return (string)status["hash"];
		}
	}
}
