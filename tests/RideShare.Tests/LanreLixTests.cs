/*
 * Tests the LanreLix logging SDK's static setup. The logger class given to Init prints only
 * messages its level lets through, while the dispatcher receives every entry tagged with the
 * session it was logged in. The assembly attribute turns off parallel test runs for the whole
 * assembly, since these and other tests swap static SDK, AppState and settings state.
 */
using System;
using System.Collections.Generic;
using LanreLix.Core;
using LanreLix.Core.Models;
using LanreLix.Logger;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RideShare.Tests
{
	public class LanreLixTests
	{
		public class LinesLogger : BaseLogger
		{
			/// <summary>
			/// Static so the logger Init builds from the type can still be read; the test clears it
			/// before checking.
			/// </summary>
			public static List<string> Lines = new List<string>();
			public LinesLogger(LogLevel level) : base(level) { }
			public override void PrintLine(LogLevel level, string str) { Lines.Add(str); }
		}

		class ListDispatcher : IDispatcher
		{
			public List<object> Models = new List<object>();
			public void Dispatch<T>(T model) { Models.Add(model); }
		}

		[Fact]
		public void LoggerPrintsWhatItsLevelLetsThroughAndDispatchesEverything()
		{
			LanreLixSDK.ApplicationId = "id";
			LanreLixSDK.ApplicationSecret = "secret";
			// At Info level, debug messages are not printed.
			LanreLixSDK.Init(typeof(LinesLogger), LogLevel.Info);
			var dispatcher = new ListDispatcher();
			LanreLixSDK.Dispatcher = dispatcher;
			LanreLixSDK.Session.StartNewSession();
			LinesLogger.Lines.Clear();

			LanreLixSDK.Logger.Debug("hidden {0}", 1);
			LanreLixSDK.Logger.Info("shown {0}", 2);
			LanreLixSDK.Logger.Error("failed", new InvalidOperationException("boom"));

			// Three printed lines for two shown messages: the debug one is dropped, and the error
			// prints its message, then a line with the exception.
			Assert.Equal(3, LinesLogger.Lines.Count);
			// Printed lines end with CRLF.
			Assert.Equal("shown 2\r\n", LinesLogger.Lines[0]);
			Assert.Contains("BEGIN EXCEPTION", LinesLogger.Lines[2]);
			Assert.Contains("boom", LinesLogger.Lines[2]);
			// the session entry, then all three messages, the debug one included
			Assert.IsType<SessionEntry>(dispatcher.Models[0]);
			Assert.Equal(new[] { "hidden 1", "shown 2", "failed" }, dispatcher.Models.GetRange(1, 3).ConvertAll(m => ((LogEntry)m).Message));
			Assert.Equal(LogLevel.Debug, ((LogEntry)dispatcher.Models[1]).Level);
			// _Session is a private field of Dispatchable read by reflection. Entries logged after
			// StartNewSession carry the new session UID.
			var session = typeof(Dispatchable).GetField("_Session", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			Assert.Equal(LanreLixSDK.Session.UID, session.GetValue(dispatcher.Models[2]));
			LanreLixSDK.Session.StartNewSession();
			LanreLixSDK.Logger.Info("next");
			Assert.NotEqual(session.GetValue(dispatcher.Models[2]), session.GetValue(dispatcher.Models[^1]));
		}

		[Fact]
		public void InitRefusesMissingCredentials()
		{
			LanreLixSDK.ApplicationId = null;
			LanreLixSDK.ApplicationSecret = "secret";
			// Init throws when the id is null or the secret is empty.
			Assert.Throws<Exception>(() => LanreLixSDK.Init(typeof(LinesLogger), LogLevel.Debug));
			LanreLixSDK.ApplicationId = "id";
			LanreLixSDK.ApplicationSecret = "";
			Assert.Throws<Exception>(() => LanreLixSDK.Init(typeof(LinesLogger), LogLevel.Debug));
		}
	}
}
