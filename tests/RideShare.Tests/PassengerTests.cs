using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using RideShare.Core;
using Xunit;

namespace RideShare.Tests
{
	/// <summary>
	/// The passenger's jobs on the device; the driver, Dana, is played by plain HTTP and UDP calls to the server.
	/// </summary>
	public class PassengerTests
	{
		const string TownHall = "-33.8732 151.2061";

		[Fact]
		public void HomeShowsTheAddressAndTheNearestDriver()
		{
			using (var world = new World()) {
				var alex = SignedIn(world);
				alex.WaitFor("All drivers are busy right now.");
				alex.Do("tap requestRideButton");
				alex.WaitFor("hud error: All drivers are busy right now");
				alex.WaitFor("requestRideButton");
				alex.Do("pan -33.8985 151.2330");
				alex.WaitFor("address_text \"Address not found\"");
				alex.Do("pan -37.8136 144.9631");
				alex.WaitFor("CyveTix is not available on this area yet.");
				alex.Do("tap requestRideButton");
				alex.WaitFor("hud error: CyveTix is not available in this area yet");
				alex.WaitFor("requestRideButton");
				OnDuty(world);
				alex.Do("pan -33.8568 151.2153");
				var screen = alex.WaitFor("Nearest driver is 5 minutes away.");
				Assert.Contains("address_text \"Bennelong Point, Sydney NSW 2000, Australia\"", screen);
				Assert.Contains("marker \"\" -33.8718,151.2067 ic_pin_car", screen);
			}
		}

		[Fact]
		public void PickupSearchMovesTheMapToTheTappedPlace()
		{
			using (var world = new World()) {
				var alex = SignedIn(world);
				alex.Do("tap address_text");
				alex.WaitFor("AddressResolutionActivity");
				// The screen asks for the places near and for its address at once, and each key asks again; replies
				// come in any order, but every prefix of "queen" finds the building.
				for (int i = 0; !alex.Screen.Contains("Queen Victoria Building, 455 George St, Sydney"); i++) {
					Assert.True(i < 10, alex.Screen);
					alex.Do("type addressSearch queen");
					alex.Do("wait 0.5");
				}
				alex.Do("tap Queen Victoria Building, 455 George St, Sydney");
				Assert.Contains("map camera -33.8718,151.2067", alex.WaitFor("DrawerActivity"));
				alex.WaitFor("address_text \"455 George St, Sydney NSW 2000, Australia\"");
			}
		}

		[Fact]
		public void RideIsRequestedFollowedAndFinished()
		{
			using (var world = new World()) {
				var dana = OnDuty(world);
				var alex = SignedIn(world);
				alex.WaitFor("ic_pin_car");
				Request(alex);
				alex.WaitFor("ADD CREDIT CARD");
				alex.Do("tap ADD CREDIT CARD");
				alex.WaitFor("cardListView");
				alex.Do("tap addCardButton");
				alex.Do("type cardNumberEditText 4111111111111111");
				alex.Do("type cardHolderNameEditText Alex Rider");
				alex.Do("type cardExpirationEditText 12/30");
				alex.Do("type cardCVVEditText 123");
				alex.Do("menu SAVE");
				alex.WaitFor("**** 1111");
				alex.Do("tap left_drawer 0");
				alex.WaitFor("ic_pin_car");
				Request(alex);
				var hash = RideHash(world, alex);
				Assert.Contains("wait_driver_layout", alex.Screen);

				Call(dana.Http, "POST", "ride/" + hash + "/accept");
				var screen = alex.WaitFor("arriving in 3 minutes");
				Assert.Contains("driver_name \"Dana Driver\"", screen);
				Assert.Contains("driver_rating rating 4.9", screen);
				Assert.Contains("marker \"Driver\" -33.8718,151.2067 ic_pin_car", screen);
				Assert.Contains("intent: android.intent.action.CALL data=tel:+61400000002", alex.Do("tap driver_call_button"));
				Move(world, dana, -33.8840, 151.2000);
				Assert.Contains("marker \"Me\" -33.8732,151.2061", alex.WaitFor("marker \"Driver\" -33.884,151.2"));
				alex.WaitFor("arriving in 4 minutes");
				// The map has moved to hold both markers; the arrival time is still to the pickup.
				Move(world, dana, -33.8900, 151.2000);
				alex.WaitFor("marker \"Driver\" -33.89,151.2");
				alex.WaitFor("arriving in 5 minutes");

				Call(dana.Http, "POST", "ride/" + hash + "/arrived");
				alex.WaitFor("Your driver has arrived!");
				alex.Do("tap OK");
				Call(dana.Http, "POST", "ride/" + hash + "/start");
				Assert.DoesNotContain("marker \"Me\"", alex.WaitFor("map camera -33.8732,151.2061"));
				Call(dana.Http, "POST", "ride/" + hash + "/finish", "{\"toll_amount\":2}");
				screen = alex.WaitFor("DonateAndRateActivity");
				Assert.Contains("Suggested donation is $6", screen);
				alex.Do("menu DONATE");
				alex.WaitFor("requestRideButton");
			}
		}

		[Fact]
		public void RequestAndAcceptedRideAreCanceled()
		{
			// Cancelling an accepted ride is free for no minute here: the server answers 402 and the app force-cancels.
			var data = Path.Combine(TestSetup.DataDir, "server-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(data);
			foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
				File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
			var settings = Path.Combine(data, "settings.json");
			File.WriteAllText(settings, File.ReadAllText(settings).Replace("\"free_cancel_minutes\": 5", "\"free_cancel_minutes\": 0"));
			using (var world = new World(data)) {
				var dana = OnDuty(world);
				Call(SignIn(world, "1000001"), "POST", "payment", "{\"number\":\"4111111111111111\",\"name\":\"Alex Rider\",\"cvv\":\"123\",\"expiration\":\"12/30\"}");
				var alex = SignedIn(world);
				alex.WaitFor("ic_pin_car");
				Request(alex);
				while (!alex.Do("tap cancelRequestRideButton").Contains("Are you sure you want to cancel this ride request?"))
					alex.Do("wait 0.2");
				alex.Do("tap Yes");
				alex.WaitFor("requestRideButton");
				Assert.Contains("ERR0038", Call(SignIn(world, "1000001"), "GET", "ride/status", null, false));

				alex.WaitFor("ic_pin_car");
				Request(alex);
				var hash = RideHash(world, alex);
				Call(dana.Http, "POST", "ride/" + hash + "/accept");
				alex.WaitFor("driver_name \"Dana Driver\"");
				alex.Do("tap driver_cancelRideButton");
				alex.Do("tap Cancel Ride");
				alex.WaitFor("requestRideButton");
				Assert.Contains("ERR0038", Call(SignIn(world, "1000001"), "GET", "ride/status", null, false));
			}
		}

		[Fact]
		public void PendingDonationAtWakeUpIsRatedAndSent()
		{
			using (var world = new World()) {
				var dana = OnDuty(world);
				var passenger = SignIn(world, "1000001");
				Call(passenger, "POST", "payment", "{\"number\":\"4111111111111111\",\"name\":\"Alex Rider\",\"cvv\":\"123\",\"expiration\":\"12/30\"}");
				Call(passenger, "POST", "payment", "{\"number\":\"5555555555554444\",\"name\":\"Alex Rider\",\"cvv\":\"123\",\"expiration\":\"12/30\"}");
				var geohash = Geohash.Encode(-33.8732, 151.2061);
				var hash = JsonNode.Parse(Call(passenger, "POST", "ride", "{\"position\":\"" + geohash + "\",\"address\":\"483 George St\"}"))["hash"].ToString();
				Call(dana.Http, "POST", "ride/" + hash + "/accept");
				Call(dana.Http, "POST", "ride/" + hash + "/start");
				Call(dana.Http, "POST", "ride/" + hash + "/finish", "{\"toll_amount\":6}");

				var alex = SignedIn(world);
				var screen = alex.WaitFor("donationValueTextView \"$10\"");
				Assert.Contains("driverName \"Dana Driver\"", screen);
				Assert.Contains("Suggested donation is $10", screen);
				Assert.Contains("[1] **** **** **** 4444", screen);
				alex.Do("tap increaseDonationButton");
				Assert.Contains("donationValueTextView \"$11\"", alex.Screen);
				for (int i = 0; i < 4; i++)
					alex.Do("tap decreaseDonationButton");
				Assert.Contains("donationValueTextView \"$7\"", alex.Screen);
				Assert.Contains("capped to 70%", alex.Do("tap decreaseDonationButton"));
				alex.Do("tap OK");
				alex.Do("rate ratingBar 3");
				alex.Do("select cardsSpinner 1");
				alex.Do("menu DONATE");
				alex.WaitFor("DrawerActivity");
				Assert.DoesNotContain("pending_donations", Call(passenger, "GET", "area/" + geohash));
			}
		}

		/// <summary>Alex signed in on a phone at Town Hall, the message of the day closed.</summary>
		static Phone SignedIn(World world)
		{
			var alex = world.Phone();
			alex.Do("tap loginButton");
			alex.WaitFor("DrawerActivity");
			alex.Do("gps " + TownHall);
			alex.WaitFor("Welcome to Sydney");
			alex.Do("tap OK");
			return alex;
		}

		static void Request(Phone alex)
		{
			alex.Do("tap requestRideButton");
			alex.WaitFor("I AGREE");
			alex.Do("tap I AGREE");
		}

		/// <summary>The hash of Alex's ride once the server has it, after the app had time to listen for its events.</summary>
		static string RideHash(World world, Phone alex)
		{
			var http = SignIn(world, "1000001");
			string status;
			while ((status = Call(http, "GET", "ride/status", null, null)).Contains("ERR0038"))
				alex.Do("wait 0.2");
			alex.Do("wait 0.5");
			return JsonNode.Parse(status)["hash"].ToString();
		}

		/// <summary>Dana logged in as a driver at the Queen Victoria Building, once the server has her position.</summary>
		static (HttpClient Http, string Udp) OnDuty(World world)
		{
			var http = SignIn(world, "1000002");
			var dana = (http, JsonNode.Parse(Call(http, "POST", "driver/login"))["udp_hash"].ToString());
			Move(world, dana, -33.8718, 151.2067);
			var passenger = SignIn(world, "1000001");
			while (Call(passenger, "GET", "driver/nearest/" + Geohash.Encode(-33.8718, 151.2067)) == "[]")
				System.Threading.Thread.Sleep(50);
			return dana;
		}

		static void Move(World world, (HttpClient Http, string Udp) driver, double latitude, double longitude)
		{
			using (var udp = new UdpClient()) {
				var datagram = Encoding.UTF8.GetBytes(driver.Udp + "|" + Geohash.Encode(latitude, longitude));
				udp.Send(datagram, datagram.Length, "127.0.0.1", world.Server.UdpPort);
			}
		}

		static HttpClient SignIn(World world, string facebookId)
		{
			var http = new HttpClient { BaseAddress = new Uri(world.Server.Url + "/") };
			var token = JsonNode.Parse(Call(http, "POST", "user/login", "{\"facebook_id\":\"" + facebookId + "\"}"))["token"];
			http.DefaultRequestHeaders.Add("Authorization", "Token " + token);
			return http;
		}

		/// <summary>The reply's body; ok says whether the call must succeed (true), fail (false) or either (null).</summary>
		static string Call(HttpClient http, string method, string path, string body = null, bool? ok = true)
		{
			var request = new HttpRequestMessage(new HttpMethod(method), path);
			if (body != null)
				request.Content = new StringContent(body, Encoding.UTF8, "application/json");
			var response = http.Send(request);
			var text = response.Content.ReadAsStringAsync().Result;
			Assert.True(ok == null || response.IsSuccessStatusCode == ok, method + " " + path + " -> " + (int)response.StatusCode + " " + text);
			return text;
		}
	}
}
