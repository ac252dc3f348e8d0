/*
 * Log record built by BaseLogger.Log. Its constructor stamps the current session id and the UTC
 * time, so the id is null if no session has started yet.
 */
using System;
using LanreLix.Logger;
using static LanreLix.Core.LanreLixSDK;

namespace LanreLix.Core.Models
{
	public class LogEntry : Dispatchable
	{
		private LogLevel _Level;
		private string _Message;
		private Exception _Exception;

		public LogEntry(LogLevel level, string message, Exception exception = null)
		{
			Level = level;
			Message = message;
			Exception = exception;
			Session = LanreLixSDK.Session.UID;
			Date = DateTime.UtcNow;
		}

		public LogLevel Level { get => _Level; set => _Level = value; }
		public string Message { get => _Message; set => _Message = value; }
		public Exception Exception { set => _Exception = value; }
	}
}
