using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using Akavache.Sqlite3;
using RideShare.Stubs.Server;
using Xunit;

namespace RideShare.Tests
{
	public class WakeUpTests
	{
		const string Download = "intent: android.intent.action.VIEW data=https://carpool.example/download";

		[Fact]
		public void WakeUpOffersTheUpdateAndShowsAnImageMessageOfTheDayOnce()
		{
			var data = ServerData("latest_app_version", "2.2", "{\"id\":2,\"type\":2,\"title\":\"Harbour\",\"content\":\"/pictures/motd.png\"}");
			using (var world = new World(data)) {
				var alex = world.Phone();
				alex.Do("tap loginButton");
				alex.WaitFor("DrawerActivity");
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
		}

		[Fact]
		public void UnfinishedRideIsRecoveredIntoThePassengerMap()
		{
			using (var world = new World()) {
				var alex = world.Phone();
				alex.Do("tap loginButton");
				alex.WaitFor("DrawerActivity");
				alex.Dispose();

				// Meanwhile Alex's ride is requested and Dana accepts it.
				var here = Geo.Encode(-33.8732, 151.2061);
				var passenger = (string)Call(world, "POST", "user/login", "{\"facebook_id\":\"1000001\"}")["token"];
				Call(world, "POST", "payment", "{\"number\":\"4242424242424242\",\"name\":\"Alex Rider\",\"cvv\":\"123\",\"expiration\":\"12/30\"}", passenger);
				var driver = (string)Call(world, "POST", "user/login", "{\"facebook_id\":\"1000002\"}")["token"];
				var udp = Encoding.UTF8.GetBytes(Call(world, "POST", "driver/login", "{}", driver)["udp_hash"] + "|" + here);
				using (var client = new UdpClient())
					client.Send(udp, udp.Length, "127.0.0.1", 6969);
				var end = DateTime.UtcNow.AddSeconds(5);
				while (Call(world, "GET", "driver/nearest/" + here, null, passenger).AsArray().Count == 0) {
					Assert.True(DateTime.UtcNow < end, "the server got no position from Dana");
					Thread.Sleep(100);
				}
				var ride = Call(world, "POST", "ride", "{\"position\":\"" + here + "\",\"address\":\"483 George St\"}", passenger)["hash"];
				Call(world, "POST", "ride/" + ride + "/accept", "{}", driver);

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
				alex.Do("tap loginButton");
				alex.WaitFor("DrawerActivity");
				device = alex.DataDir;
			}
			// The server now wants a newer app than 2.1: 426.
			using (var world = new World(ServerData("min_app_version", "2.2"))) {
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
				var alex = world.Phone();
				alex.Do("tap loginButton");
				alex.WaitFor("DrawerActivity");
				alex.Do("gps -33.8732 151.2061");
				alex.WaitFor("Welcome to Sydney");
				alex.Do("tap OK");
				// Each move logs its geocoding and driver search; the log is saved every 21 entries.
				foreach (var point in new[] { "-33.8718 151.2067", "-33.8568 151.2153", "-33.8732 151.2061" })
					alex.Do("pan " + point);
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

		/// <summary>A copy of the server's data with one setting changed and, if given, Sydney's message of the day.</summary>
		static string ServerData(string setting, string value, string sydneyMotd = null)
		{
			var dir = Path.Combine(TestSetup.DataDir, "server-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			var settings = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "settings.json")));
			settings[setting] = value;
			File.WriteAllText(Path.Combine(dir, "settings.json"), settings.ToJsonString());
			if (sydneyMotd != null) {
				var areas = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "areas.json")));
				areas[0]["motd"] = JsonNode.Parse(sydneyMotd);
				File.WriteAllText(Path.Combine(dir, "areas.json"), areas.ToJsonString());
			}
			return dir;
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

		/// <summary>A call to the server that plays the other party; it must succeed.</summary>
		static JsonNode Call(World world, string method, string path, string body, string token = null)
		{
			using (var http = new HttpClient()) {
				var request = new HttpRequestMessage(new HttpMethod(method), world.Server.Url + "/" + path);
				if (body != null)
					request.Content = new StringContent(body, Encoding.UTF8, "application/json");
				if (token != null)
					request.Headers.TryAddWithoutValidation("Authorization", "Token " + token);
				var response = http.Send(request);
				var text = response.Content.ReadAsStringAsync().Result;
				Assert.True(response.IsSuccessStatusCode, path + " -> " + text);
				return JsonNode.Parse(text);
			}
		}
	}
}
