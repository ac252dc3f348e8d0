/*
 * Base for loggers whose subclasses supply only PrintLine. The level-named methods format their
 * arguments and pass the text to Log, which prints only within the configured threshold but
 * dispatches a LogEntry at every level.
 */
using System;
using static LanreLix.Core.LanreLixSDK;
using LanreLix.Core.Models;

namespace LanreLix.Logger
{
	public abstract class BaseLogger : ILogger
	{
		protected LogLevel Level;

		public abstract void PrintLine (LogLevel level, string str);

		public BaseLogger (LogLevel level)
		{
			Level = level;
		}

		public void Log (string str, LogLevel level, Exception ex = null)
		{
			// Lower values are more severe, so a Debug threshold (4) prints every level from Fatal
			// (0) up, while an Error threshold (1) skips an Info (3) message.
			if (Level >= level) {
				PrintLine (level, str + "\r\n");
				if (ex != null) {
					PrintLine (level, string.Format (
						"================ BEGIN EXCEPTION ================\r\n{0}\r\n================ END EXCEPTION ================\r\n", ex.ToString ()));
				}
			}

			Dispatcher.Dispatch<LogEntry>(new LogEntry (level, str, ex));
		}

		public void InternalLog (string str)
		{
			// Skips both the threshold check and the dispatcher.
			PrintLine (LogLevel.Debug, string.Format ("LanreLix: {0}\n", str));
		}


		public void Debug (string format, params object[] args)
		{
			Log (string.Format (format, args), LogLevel.Debug, null);
		}

		public void Info (string format, params object[] args)
		{
			Log (string.Format (format, args), LogLevel.Info, null);
		}

		public void Error (string format, params object[] args)
		{
			Log (string.Format (format, args), LogLevel.Error, null);
		}

		public void Debug (string format, Exception ex, params object[] args)
		{
			Log (string.Format (format, args), LogLevel.Debug, ex);
		}

		public void Error (string format, Exception ex, params object[] args)
		{
			Log (string.Format (format, args), LogLevel.Error, ex);
		}
	}
}
