using System;
using System.IO;
using System.Text.Json.Nodes;
using Akavache.Sqlite3;
using Xunit;

namespace RideShare.Tests
{
	public class WakeUpTests
	{
		const string Download = "intent: android.intent.action.VIEW data=https://carpool.example/download";

		[Fact]
		public void WakeUpOffersTheUpdateAndShowsAnImageMessageOfTheDayOnce()
		{
			using (var world = new World("latest_app_version", "2.2", "{\"id\":2,\"type\":2,\"title\":\"Harbour\",\"content\":\"/pictures/motd.png\"}")) {
				var alex = world.Phone();
				alex.LogIn();
				alex.Do("gps -33.8732 151.2061");
				alex.WaitFor("ImageView image bitmap");
				Assert.Contains("There's a new version", alex.Do("tap OK"));
				Assert.Contains(Download, alex.Do("tap Yes"));
				alex.Dispose();

				var again = world.Phone(dataDir: alex.DataDir);
				again.Do("gps -33.8732 151.2061");
				again.WaitFor("There's a new version");
				// The image popup is the dialog without a title.
				Assert.DoesNotContain("dialog \"\"", again.Do("wait 1"));
			}
			// A picture that cannot be downloaded leaves the popup empty.
			using (var world = new World("latest_app_version", "2.1", "{\"id\":3,\"type\":2,\"title\":\"Gone\",\"content\":\"/gone.png\"}")) {
				var alex = world.Phone();
				alex.LogIn();
				alex.Do("gps -33.8732 151.2061");
				alex.WaitFor("dialog \"\"");
				Assert.DoesNotContain("image bitmap", alex.Do("wait 1"));
			}
		}

		[Fact]
		public void UnfinishedRideIsRecoveredIntoThePassengerMap()
		{
			using (var world = new World()) {
				var alex = world.Phone();
				alex.LogIn();
				alex.Dispose();

				// Meanwhile Alex's ride is requested and Dana accepts it.
				var passenger = new Caller(world);
				passenger.AddCard("4242424242424242");
				var driver = world.OnDuty(-33.8732, 151.2061);
				var ride = passenger.Call("POST", "ride", new { position = World.TownHall, address = "483 George St" })["hash"];
				driver.Call("POST", "ride/" + ride + "/accept");

				var again = world.Phone(dataDir: alex.DataDir);
				again.Do("gps -33.8732 151.2061");
				again.WaitFor("You have an unfinished ride");
				again.Do("tap OK");
				again.WaitFor("driver_name \"Dana Driver\"");
			}
		}

		[Fact]
		public void TooOldAppIsSentToTheDownloadAndUnknownTokenLogsOut()
		{
			string device;
			using (var world = new World()) {
				var alex = world.Phone();
				alex.LogIn();
				device = alex.DataDir;
			}
			// The server now wants a newer app than 2.1: 426.
			using (var world = new World("min_app_version", "2.2")) {
				var alex = world.Phone(dataDir: device);
				alex.Do("gps -33.8732 151.2061");
				alex.WaitFor("Please update");
				Assert.Contains(Download, alex.Do("tap Download"));
			}
			// A fresh server does not know the stored token: 401 logs the user out, also for the next start.
			using (var world = new World()) {
				var alex = world.Phone(dataDir: device);
				alex.Do("gps -33.8732 151.2061");
				alex.WaitFor("Login attempt failed");
				Assert.Contains("LoginActivity", alex.Do("tap OK"));
				alex.Dispose();
				Assert.Contains("LoginActivity", world.Phone(dataDir: device).Screen);
			}
		}

		[Fact]
		public void LogsAreSavedAndOldOnesGoAtTheNextStartUnlessTheAppCrashed()
		{
			using (var world = new World()) {
				var alex = world.Phone().SignedIn();
				// Each move logs its geocoding and driver search; the log is saved every 21 entries, so nine moves save the wake-up's.
				for (int i = 0; i < 9; i++)
					alex.Do("pan " + new[] { "-33.8718 151.2067", "-33.8568 151.2153", "-33.8732 151.2061" }[i % 3]);
				alex.Dispose();
				var logs = Path.Combine(alex.DataDir, ".local", "share", "RideSurfing", "blobs.db");
				Assert.Contains("Wake Up Call success: SYD-Sydney", Cached(logs, "CurrentAppLog").ToJsonString());

				var old = "{\"Level\":3,\"Message\":\"two days ago\",\"Date\":\"" + DateTime.UtcNow.AddDays(-2).ToString("o") + "\"}";
				Cached(logs, "CurrentAppLog", l => l.AsArray().Add(JsonNode.Parse(old)));
				world.Phone(dataDir: alex.DataDir).Dispose();
				var saved = Cached(logs, "CurrentAppLog").ToJsonString();
				Assert.DoesNotContain("two days ago", saved);
				Assert.Contains("Wake Up Call success", saved);

				Cached(logs, "CurrentAppLog", l => l.AsArray().Add(JsonNode.Parse(old)));
				Cached(Path.Combine(alex.DataDir, ".config", "akavache.db"), "AppState", s => s["HasCrashed"] = true);
				world.Phone(dataDir: alex.DataDir).Dispose();
				Assert.Contains("two days ago", Cached(logs, "CurrentAppLog").ToJsonString());
			}
		}

		/// <summary>The JSON the app stored under key in one of its cache files, changed first if asked.</summary>
		static JsonNode Cached(string file, string key, Action<JsonNode> change = null)
		{
			var cache = new EncryptedBlobCache(file);
			Assert.True(cache.TryGet(key, out string json), key + " is not in " + file);
			var node = JsonNode.Parse(json);
			if (change != null) {
				change(node);
				cache.Insert(key, node.ToJsonString());
			}
			return node;
		}
	}
}
