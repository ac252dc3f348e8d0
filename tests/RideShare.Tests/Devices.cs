using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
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
		public readonly ServerApp Server;
		readonly List<Phone> phones = new List<Phone>();

		/// <summary>dataDir: the server's seed folder, stubs/Server/data when null.</summary>
		public World(string dataDir = null)
		{
			Server = ServerApp.Start("http://127.0.0.1:0", 6969, dataDir);
		}

		public Phone Phone(string facebookId = "1000001", string firstName = "Alex", string lastName = "Rider")
		{
			var phone = new Phone(this, facebookId, firstName, lastName);
			phones.Add(phone);
			return phone;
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

		public Phone(World world, string facebookId, string firstName, string lastName)
		{
			var url = world.Server.Url;
			var data = Path.Combine(TestSetup.DataDir, "device-" + Guid.NewGuid().ToString("N"));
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
}
