/*
 * Unit-tests core helpers in process, with no device: the geohash and base-36 codecs, ETA padding,
 * AppState saved through Akavache's secure cache, the log dispatcher under parallel writers, ride
 * offer parsing and REST error mapping. The REST test starts a local HttpListener on a free port
 * and points AppSettings.ApiUrl at it, restoring the old URL afterwards. The logging test likewise
 * puts back the SDK dispatcher it replaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using LanreLix.Core;
using LanreLix.Core.Models;
using LanreLix.Logger;
using Newtonsoft.Json.Linq;
using RideShare.Core;
using RideShare.Core.Models;
using Xunit;

namespace RideShare.Tests
{
	public class CoreTests
	{
		[Fact]
		public void GeohashAndBase36RoundTripAndKnownValues()
		{
			// Known geohash values at 11 and 5 characters. The round trip below uses the default
			// precision and must agree to 5 decimals.
			Assert.Equal("u4pruydqqvj", Geohash.Encode(57.64911, 10.40744, 11));
			Assert.Equal("ezs42", Geohash.Encode(42.605, -5.603, 5));
			var point = Geohash.Decode(Geohash.Encode(-33.8688, 151.2093));
			Assert.Equal(-33.8688, point[0], 5);
			Assert.Equal(151.2093, point[1], 5);

			// 71 = 1*36 + 35, and digit 35 is 'z'; decoding also accepts upper case.
			Assert.Equal("1z", Base36.Encode(71));
			Assert.Equal(71, Base36.Decode("1Z"));
			Assert.Equal(1700000000L, Base36.Decode(Base36.Encode(1700000000L)));
			Assert.Throws<ArgumentOutOfRangeException>(() => Base36.Encode(-1));
		}

		[Fact]
		public void FixETAPadsEachBand()
		{
			// FixETA turns seconds into padded minutes: 0 s gives 5, 30 or 90 s give 3, 360 s (6
			// min) gives 7, 420 s (7 min) gives 9, 1260 s (21 min) gives 24 and 1320 s (22 min)
			// gives 26.
			Assert.Equal(5, App.FixETA(0));
			Assert.Equal(3, App.FixETA(30));
			Assert.Equal(3, App.FixETA(90));
			Assert.Equal(7, App.FixETA(360));
			Assert.Equal(9, App.FixETA(420));
			Assert.Equal(15, App.FixETA(700));
			Assert.Equal(24, App.FixETA(1260));
			Assert.Equal(26, App.FixETA(1320));
		}

		[Fact]
		public void AppStateIsSavedAndReadBackThroughTheCache()
		{
			AppState.Instance.UserToken = "token-1";
			AppState.Instance.ShownMessages.Add(7);
			AppState.Instance.IsReady = false;
			AppState.Instance.Save();

			// Clearing the private static _instance makes the next Instance read load from the
			// cache instead of returning the object just saved.
			typeof(AppState).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			var read = AppState.Instance;
			Assert.Equal("token-1", read.UserToken);
			Assert.Contains(7, read.ShownMessages);
			// Read back on the day it was saved, it is ready too.
			Assert.True(read.IsReady);
			// Reading an absent key from the secure cache fails with KeyNotFoundException, which
			// Rx's Wait rethrows as it is.
			Assert.IsType<KeyNotFoundException>(Record.Exception(() => BlobCache.Secure.GetObjectAsync<AppState>("missing").Wait()));
		}

		[Fact]
		public void SavedLogKeepsEveryEntryLoggedOnSeveralThreads()
		{
			var old = LanreLixSDK.Dispatcher;
			LanreLixSDK.Init(typeof(LanreLixTests.LinesLogger), LogLevel.None);
			// The dispatcher is swapped for SaveLogDispatcher and restored in finally, so later
			// tests see the old one again.
			LanreLixSDK.Dispatcher = new SaveLogDispatcher();
			try {
				SaveLogDispatcher.ResetLogRegistry();
				// 4 threads times 500 entries makes 2000 messages starting with "thread ". The
				// count must match exactly, so no entry may be lost to concurrent appends.
				Parallel.For(0, 4, t => {
					for (int i = 0; i < 500; i++)
						LanreLixSDK.Logger.Info("thread {0} entry {1}", t, i);
				});
				List<LogEntry> saved = null;
				// FetchLogs hands the list to a callback, and the count below reads it right away,
				// so the callback must have run by then.
				SaveLogDispatcher.FetchLogs(l => saved = l);
				Assert.Equal(2000, saved.Count(l => l.Message.StartsWith("thread ")));
			} finally {
				LanreLixSDK.Dispatcher = old;
			}
		}

		[Fact]
		public void RideOfferAndAPIErrorRules()
		{
			// A rating of 7.6 comes back as 8, the status defaults to new and an absent picture is
			// null. An object holding only the hash fails to parse.
			var offer = RideOffer.Parse(JObject.Parse("{\"ride_hash\":\"r1\",\"offer_location\":\"r3gx2f\",\"offer_address\":\"1 George St\",\"passenger_name\":\"Alex\",\"passenger_phone\":\"+61\",\"passenger_rating\":\"7.6\"}"));
			Assert.Equal("new", offer.RideStatus);
			Assert.Equal(8, offer.PassengerRating);
			Assert.Null(offer.PassengerPicture);
			Assert.ThrowsAny<Exception>(() => RideOffer.Parse(JObject.Parse("{\"ride_hash\":\"r1\"}")));

			// A RESTError made without arguments carries ERR0006; one made with a code carries
			// that code.
			Assert.Equal("ERR0006", new RESTError().APIError);
			Assert.Equal("ERR0010", new RESTError(404, "ERR0010").APIError);
		}

		[Fact]
		public void RESTClientMapsErrorsAndFailures()
		{
			// Binding to port 0 picks a free port, which is released again before HttpListener
			// claims it.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			var http = new HttpListener();
			listener.Stop();
			http.Prefixes.Add("http://127.0.0.1:" + port + "/");
			http.Start();
			string userAgent = null;
			// Serves one request: it records the User-Agent and answers 404 with an error body.
			http.BeginGetContext(ar => {
				var ctx = http.EndGetContext(ar);
				userAgent = ctx.Request.UserAgent;
				var body = Encoding.UTF8.GetBytes("{\"error_code\":\"ERR0010\",\"detail\":\"unknown\",\"count\":1}");
				ctx.Response.StatusCode = 404;
				ctx.Response.OutputStream.Write(body, 0, body.Length);
				ctx.Response.Close();
			}, null);

			AppSettings.AppVersionIdentifier = "A-2.1";
			AppSettings.DeviceModel = "Test";
			AppSettings.Locale = "en_US";
			var old = AppSettings.ApiUrl;
			try {
				AppSettings.ApiUrl = "http://127.0.0.1:" + port;
				// Login's failure callback receives the RESTError. Its success callback passes
				// null, so a success would fail the checks below.
				var error = Call(done => new RideShare.Core.API.User().Login("t", "fb", s => done(null), done));
				Assert.Equal(404, error.statusCode);
				Assert.Equal("ERR0010", error.APIError);
				Assert.Equal("unknown", error.errorMessage["detail"]);
				// The detail string is kept in errorMessage, but the numeric count is left out.
				Assert.False(error.errorMessage.ContainsKey("count"));
				// The User-Agent is built as "version (model; locale)" from the three settings
				// above.
				Assert.Equal("A-2.1 (Test; en_US)", userAgent);

				// With the listener stopped the next call cannot connect, and the client reports
				// status -1 with the exception attached.
				http.Stop();
				error = Call(done => new RideShare.Core.API.Ride().FetchRideStatus(s => done(null), done));
				Assert.Equal(-1, error.statusCode);
				Assert.NotNull(error.exception);
			} finally {
				AppSettings.ApiUrl = old;
			}
		}

		static RESTError Call(Action<Action<RESTError>> call)
		{
			// Turns the callback API into a task. TrySetResult ignores a second callback, and the
			// 30 s wait fails the test if no callback comes.
			var result = new TaskCompletionSource<RESTError>();
			call(e => result.TrySetResult(e));
			Assert.True(result.Task.Wait(TimeSpan.FromSeconds(30)));
			return result.Task.Result;
		}
	}
}
