/*
 * Logging contract with a raw line writer, a Log call that takes a level, and one format-string
 * method per level. Each per-level method has an overload that also carries an exception.
 */
using System;

namespace RideShare.Core.Logger {
  public interface ILogger {
    void PrintLine (LogLevel level, string str);
    void Log (string str, LogLevel level, Exception ex = null);
    void Debug (string format, params object[] args);
    void Info (string format, params object[] args);
    void Warn (string format, params object[] args);
    void Error (string format, params object[] args);
    void Fatal (string format, params object[] args);
    void Debug (string format, Exception ex, params object[] args);
    void Info (string format, Exception ex, params object[] args);
    void Warn (string format, Exception ex, params object[] args);
    void Error (string format, Exception ex, params object[] args);
    void Fatal (string format, Exception ex, params object[] args);
  }

  /// <summary>
  /// Severity falls as the number rises: Fatal is 0, the most severe, and Debug is 4, the least.
  /// None is -1.
  /// </summary>
  public enum LogLevel {
    Debug = 4,
    Info = 3,
    Warning = 2,
    Error = 1,
    Fatal = 0,
    None = -1
  }
}
