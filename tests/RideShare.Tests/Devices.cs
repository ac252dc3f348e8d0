using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using RideShare.Core;
using RideShare.Stubs.Server;
using Xunit;

namespace RideShare.Tests
{
	/// <summary>
	/// One test's world: a fresh replacement server in this process and phones, each a device
	/// process (stubs/AndroidHost) running the app against it, driven by the device's commands.
	/// </summary>
	sealed class World : IDisposable
	{
		/// <summary>Sydney Town Hall's geohash.</summary>
		public static readonly string TownHall = Geohash.Encode(-33.8732, 151.2061);

		public readonly ServerApp Server;
		readonly List<Phone> phones = new List<Phone>();

		/// <summary>With a setting, the server runs on a copy of stubs/Server/data with the setting changed and, if given, Sydney's message of the day.</summary>
		public World(string setting = null, JsonNode value = null, string sydneyMotd = null)
		{
			string data = null;
			if (setting != null) {
				data = Path.Combine(TestSetup.DataDir, "server-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(data);
				foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
					File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
				var settings = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "settings.json")));
				settings[setting] = value;
				File.WriteAllText(Path.Combine(data, "settings.json"), settings.ToJsonString());
				if (sydneyMotd != null) {
					var areas = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "areas.json")));
					areas[0]["motd"] = JsonNode.Parse(sydneyMotd);
					File.WriteAllText(Path.Combine(data, "areas.json"), areas.ToJsonString());
				}
			}
			Server = ServerApp.Start("http://127.0.0.1:0", 6969, data);
		}

		/// <summary>dataDir: the device's folder, e.g. another phone's DataDir to start the app again on its files.</summary>
		public Phone Phone(string facebookId = "1000001", string firstName = "Alex", string lastName = "Rider", string dataDir = null)
		{
			var phone = new Phone(this, facebookId, firstName, lastName, dataDir);
			phones.Add(phone);
			return phone;
		}

		/// <summary>Dana logged in as a driver by HTTP at the point, once the server has her UDP position.</summary>
		public Caller OnDuty(double latitude, double longitude)
		{
			var dana = new Caller(this, "1000002");
			dana.Udp = (string)dana.Call("POST", "driver/login")["udp_hash"];
			dana.Move(latitude, longitude);
			var alex = new Caller(this);
			Until(() => alex.Call("GET", "driver/nearest/" + Geohash.Encode(latitude, longitude)).AsArray().Count > 0);
			return dana;
		}

		/// <summary>Polls until the condition holds; fails after the seconds.</summary>
		public static void Until(Func<bool> condition, int seconds = 10)
		{
			var end = DateTime.UtcNow.AddSeconds(seconds);
			while (!condition()) {
				Assert.True(DateTime.UtcNow < end, "not within " + seconds + " s");
				Thread.Sleep(100);
			}
		}

		public void Dispose()
		{
			phones.ForEach(p => p.Dispose());
			Server.Stop();
		}
	}

	sealed class Phone : IDisposable
	{
		readonly Process process;
		readonly StringBuilder output = new StringBuilder();
		readonly StringBuilder errors = new StringBuilder();
		int read;

		/// <summary>Everything the device printed, every screen included.</summary>
		public string Transcript { get { lock (output) return output.ToString(); } }

		public string Screen { get; private set; }

		public readonly string DataDir;

		public Phone(World world, string facebookId, string firstName, string lastName, string dataDir)
		{
			var url = world.Server.Url;
			var data = DataDir = dataDir ?? Path.Combine(TestSetup.DataDir, "device-" + Guid.NewGuid().ToString("N"));
			var start = new ProcessStartInfo("dotnet") {
				RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false
			};
			start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "AndroidHost.dll"));
			start.ArgumentList.Add("--data");
			start.ArgumentList.Add(data);
			start.Environment["RIDESHARE_API_URL"] = url;
			start.Environment["RIDESHARE_STAGING_API_URL"] = url + "/staging/";
			start.Environment["RIDESHARE_UDP_SERVER"] = "127.0.0.1";
			start.Environment["RIDESHARE_STAGING_UDP_SERVER"] = "127.0.0.1";
			start.Environment["PUBNUB_ORIGIN"] = new Uri(url).Authority;
			start.Environment["GOOGLE_APIS_URL"] = url + "/maps/api";
			start.Environment["FACEBOOK_ID"] = facebookId;
			start.Environment["FACEBOOK_FIRST_NAME"] = firstName;
			start.Environment["FACEBOOK_LAST_NAME"] = lastName;
			process = Process.Start(start);
			new Thread(() => Pump(process.StandardOutput, output)) { IsBackground = true }.Start();
			new Thread(() => Pump(process.StandardError, errors)) { IsBackground = true }.Start();
			Screen = NextScreen();
		}

		/// <summary>Runs a device command and returns the screen after it; a command the device could not do fails the test.</summary>
		public string Do(string command)
		{
			process.StandardInput.WriteLine(command);
			Screen = NextScreen();
			Assert.False(Screen.StartsWith("! "), command + " -> " + Screen);
			return Screen;
		}

		/// <summary>Taps login and waits for the map.</summary>
		public string LogIn()
		{
			Do("tap loginButton");
			return WaitFor("DrawerActivity");
		}

		/// <summary>Logged in with a GPS fix ("lat lon", Town Hall unless given), the message of the day closed.</summary>
		public Phone SignedIn(string gps = "-33.8732 151.2061")
		{
			LogIn();
			Do("gps " + gps);
			WaitFor("Welcome to Sydney");
			Do("tap OK");
			return this;
		}

		/// <summary>Adds a card on the payment screen and waits for it in the list.</summary>
		public void AddCard(string number, string expiration = "12/30")
		{
			Do("tap addCardButton");
			Do("type cardNumberEditText " + number);
			Do("type cardHolderNameEditText Alex Rider");
			Do("type cardCVVEditText 123");
			Do("type cardExpirationEditText " + expiration);
			Do("menu SAVE");
			WaitFor("**** " + number.Substring(12));
		}

		/// <summary>Lets the app run until the screen shows the text.</summary>
		public string WaitFor(string text, int seconds = 30)
		{
			var end = DateTime.UtcNow.AddSeconds(seconds);
			while (!Screen.Contains(text)) {
				Assert.True(DateTime.UtcNow < end, "no \"" + text + "\" after " + seconds + " s on:\n" + Screen + "\nerrors:\n" + Tail(errors));
				Do("wait 0.3");
			}
			return Screen;
		}

		string NextScreen()
		{
			lock (output) {
				var end = DateTime.UtcNow.AddSeconds(60);
				int prompt;
				while ((prompt = output.ToString().IndexOf("\n> ", read, StringComparison.Ordinal)) < 0) {
					Assert.False(process.HasExited && !Monitor.Wait(output, 100), "the device stopped:\n" + Tail(errors));
					Assert.True(DateTime.UtcNow < end, "the device did not answer:\n" + Tail(errors));
					Monitor.Wait(output, 100);
				}
				var screen = output.ToString(read, prompt - read);
				read = prompt + 3;
				Assert.DoesNotContain("crash:", screen);
				return screen;
			}
		}

		static void Pump(StreamReader reader, StringBuilder into)
		{
			var buffer = new char[4096];
			int n;
			while ((n = reader.Read(buffer, 0, buffer.Length)) > 0) {
				lock (into) {
					into.Append(buffer, 0, n);
					Monitor.PulseAll(into);
				}
			}
		}

		static string Tail(StringBuilder text)
		{
			lock (text) return text.Length > 3000 ? text.ToString(text.Length - 3000, 3000) : text.ToString();
		}

		public void Dispose()
		{
			try {
				process.StandardInput.WriteLine("quit");
				if (!process.WaitForExit(5000))
					process.Kill(true);
			} catch (Exception) {
			}
		}
	}

	/// <summary>A user played by plain HTTP calls to the server as the other party; a driver also sends UDP positions.</summary>
	class Caller
	{
		readonly HttpClient http = new HttpClient();
		readonly World world;
		/// <summary>The reply to user/login.</summary>
		public readonly JsonNode Login;
		/// <summary>The driver's udp_hash from driver/login.</summary>
		public string Udp;

		public Caller(World world, string facebookId = "1000001")
		{
			this.world = world;
			Login = Call("POST", "user/login", new { facebook_id = facebookId });
			http.DefaultRequestHeaders.Add("Authorization", "Token " + Login["token"]);
		}

		/// <summary>The reply; ok says whether the call must succeed (true), fail (false) or either (null).</summary>
		public JsonNode Call(string method, string path, object body = null, bool? ok = true)
		{
			var request = new HttpRequestMessage(new HttpMethod(method), world.Server.Url + "/" + path);
			if (body != null)
				request.Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
			var response = http.Send(request);
			var text = response.Content.ReadAsStringAsync().Result;
			Assert.True(ok == null || response.IsSuccessStatusCode == ok, method + " " + path + " -> " + (int)response.StatusCode + " " + text);
			return JsonNode.Parse(text);
		}

		public void AddCard(string number) => Call("POST", "payment", new { number, name = "Alex Rider", cvv = "123", expiration = "12/30" });

		public void Move(double latitude, double longitude)
		{
			using (var udp = new UdpClient()) {
				var datagram = Encoding.UTF8.GetBytes(Udp + "|" + Geohash.Encode(latitude, longitude));
				udp.Send(datagram, datagram.Length, "127.0.0.1", world.Server.UdpPort);
			}
		}
	}
}
