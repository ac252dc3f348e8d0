using System;
using System.IO;
using System.Runtime.CompilerServices;
using LanreLix.Core;
using LanreLix.Logger;

namespace RideShare.Tests
{
	/// <summary>
	/// Runs before any test: the app's files go to a fresh folder, and LanreLix has a logger.
	/// </summary>
	static class TestSetup
	{
		public static readonly string DataDir = Path.Combine(Path.GetTempPath(), "rideshare-tests-" + Guid.NewGuid().ToString("N"));

		[ModuleInitializer]
		internal static void Init()
		{
			Environment.SetEnvironmentVariable("HOME", DataDir);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(DataDir, "data"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(DataDir, "config"));
			LanreLixSDK.ApplicationId = "tests";
			LanreLixSDK.ApplicationSecret = "tests";
			LanreLixSDK.Init(typeof(LanreLixTests.LinesLogger), LogLevel.None);
		}
	}
}
