using System;

namespace RideShare.Core.Logger
{
    /// <summary>
    /// Base logger: subclasses supply PrintLine, and this class filters by level and formats
    /// messages before handing them over.
    /// </summary>
    public abstract class Logger : ILogger
    {
        /// <summary>
        /// 日志级别
        /// </summary>
        protected LogLevel Level;

        /// <summary>
        /// 输出内容
        /// </summary>
        /// <param name="level">日志级别</param>
        /// <param name="str">日志内容</param>
        public abstract void PrintLine(LogLevel level, string str);

        /// <summary>
        /// 构造函数
        /// </summary>
        public Logger(LogLevel level)
        {
            Level = level;
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="str">日志内容</param>
        /// <param name="level">日志级别</param>
        /// <param name="ex">异常对象</param>
        public void Log(string str, LogLevel level, Exception ex = null)
        {
            // A message is written when the configured Level is greater than or equal to its
            // level, so the filter depends on the numeric order of the LogLevel members.
            if (Level >= level)
            {
                // PrintLine receives text that already ends in "\r\n"; implementations should not
                // add their own line break.
                PrintLine(level, str + "\r\n");

                // A null exception writes only the message line; otherwise the exception's
                // ToString() output follows between banner lines, at the same level.
                if (ex != null)
                {
                    // The exception block is a separate PrintLine call, so a concurrent writer may
                    // place other output between the message and its dump.
                    PrintLine(level, string.Format("================ BEGIN EXCEPTION ================\r\n{0}\r\n================ END EXCEPTION ================\r\n", ex.ToString()));
                }
            }
        }

        /// <summary>
        /// 输出调试日志
        /// </summary>
        /// <param name="format">日志格式</param>
        /// <param name="args">格式参数</param>
        public void Debug(string format, params object[] args)
        {
            // string.Format runs before the level check, so disabled levels still pay for
            // formatting, and a format with braces but no matching args throws.
            Log(string.Format(format, args), LogLevel.Debug);
        }

        /// <summary>
        /// 输出提示日志
        /// </summary>
        /// <param name="format">日志格式</param>
        /// <param name="args">格式参数</param>
        public void Info(string format, params object[] args)
        {
            Log(string.Format(format, args), LogLevel.Info);
        }

        /// <summary>
        /// 输出警告日志
        /// </summary>
        /// <param name="format">日志格式</param>
        /// <param name="args">格式参数</param>
        public void Warn(string format, params object[] args)
        {
            Log(string.Format(format, args), LogLevel.Warning);
        }

        /// <summary>
        /// 输出错误日志
        /// </summary>
        /// <param name="format">日志格式</param>
        /// <param name="args">格式参数</param>
        public void Error(string format, params object[] args)
        {
            Log(string.Format(format, args), LogLevel.Error);
        }

        /// <summary>
        /// 输出致命日志
        /// </summary>
        /// <param name="format">日志格式</param>
        /// <param name="args">格式参数</param>
        public void Fatal(string format, params object[] args)
        {
            Log(string.Format(format, args), LogLevel.Fatal);
        }

        /// <summary>
        /// 输出调试日志
        /// </summary>
        /// <param name="format">日志格式</param>
        /// <param name="ex">异常对象</param>
        /// <param name="args">格式参数</param>
        public void Debug(string format, Exception ex, params object[] args)
        {
            // These overloads take the exception before the params array so that it is logged as a
            // dump and not treated as a format argument.
            Log(string.Format(format, args), LogLevel.Debug, ex);
        }

        /// <summary>
        /// 输出提示日志
        /// </summary>
        /// <param name="format">日志格式</param>
        /// <param name="ex">异常对象</param>
        /// <param name="args">格式参数</param>
        public void Info(string format, Exception ex, params object[] args)
        {
            Log(string.Format(format, args), LogLevel.Info, ex);
        }

        /// <summary>
        /// 输出警告日志
        /// </summary>
        /// <param name="format">日志格式</param>
        /// <param name="ex">异常对象</param>
        /// <param name="args">格式参数</param>
        public void Warn(string format, Exception ex, params object[] args)
        {
            Log(string.Format(format, args), LogLevel.Warning, ex);
        }

        /// <summary>
        /// 输出错误日志
        /// </summary>
        /// <param name="format">日志格式</param>
        /// <param name="ex">异常对象</param>
        /// <param name="args">格式参数</param>
        public void Error(string format, Exception ex, params object[] args)
        {
            Log(string.Format(format, args), LogLevel.Error, ex);
        }

        /// <summary>
        /// 输出致命日志
        /// </summary>
        /// <param name="format">日志格式</param>
        /// <param name="ex">异常对象</param>
        /// <param name="args">格式参数</param>
        public void Fatal(string format, Exception ex, params object[] args)
        {
            Log(string.Format(format, args), LogLevel.Fatal, ex);
        }
    }
}
