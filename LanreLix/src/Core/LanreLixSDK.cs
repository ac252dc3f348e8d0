/*
 * Holds the SDK's global state as static members: credentials, logger, dispatcher and session
 * manager. Init checks that both credentials were set beforehand, then builds the logger by
 * reflection and installs a dispatcher that discards whatever it receives.
 */
using System;
using LanreLix.Core.Models;


namespace LanreLix.Core
{
	public static class LanreLixSDK
	{
		private static string _ApplicationId;
		private static string _ApplicationSecret;
		private static LanreLix.Logger.ILogger _Logger;

		public static string ApplicationId { get => _ApplicationId; set => _ApplicationId = value; }
		public static string ApplicationSecret { get => _ApplicationSecret; set => _ApplicationSecret = value; }
		public static LanreLix.Logger.ILogger Logger { get => _Logger; set => _Logger = value; }

		public static IDispatcher Dispatcher = new VoidDispatcher();
		
		public static void Init(Type loggerType, LanreLix.Logger.LogLevel logLevel) {
			if (String.IsNullOrEmpty(ApplicationId)) throw new Exception("ApplicationId must be provided");
			if (String.IsNullOrEmpty(ApplicationSecret)) throw new Exception("ApplicationSecret must be provided");

			// loggerType needs a public constructor taking a LogLevel, as BaseLogger subclasses
			// have, and must implement ILogger or the cast throws.
			Logger = (LanreLix.Logger.ILogger)Activator.CreateInstance(loggerType, logLevel);
			Dispatcher = new VoidDispatcher();
		}

		public static SessionManager Session = new SessionManager();
		public static BreadCrumb BreadCrumb = new BreadCrumb();
	}

	public class VoidDispatcher : IDispatcher
	{
		public void Dispatch<T>(T model)
		{
		}

	}
}
