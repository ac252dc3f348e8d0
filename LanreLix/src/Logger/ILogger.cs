/*
 * Declares the logger contract and its severity levels, lower numbers being more severe; with a
 * None (-1) threshold BaseLogger prints no Fatal-to-Debug message.
 */
using System;
using static LanreLix.Core.LanreLixSDK;

namespace LanreLix.Logger
{
	public enum LogLevel
	{
		Debug = 4,
		Info = 3,
		Warning = 2,
		Error = 1,
		Fatal = 0,
		None = -1
	}

	public interface ILogger
	{
		void InternalLog(string str);

		void Debug (string format, params object[] args);
		void Info (string format, params object[] args);
		void Error(string format, params object[] args);

		void Debug(string format, Exception ex, params object[] args);
		void Error(string format, Exception ex, params object[] args);
	}
}
