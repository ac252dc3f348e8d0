/*
 * Writes log entries to the console as "[level] date time: message", with the date and time read
 * from the UTC clock.
 */
using System;
using LanreLix.Logger;

namespace RideShare.Droid
{
    class DroidLogger : BaseLogger
    {
        public DroidLogger(LogLevel level) : base(level)
        {
        }

        public override void PrintLine(LogLevel level, string str)
        {
            Console.Write(String.Format("[{0}] {1} {2}: {3}", level.ToString(), DateTime.UtcNow.ToShortDateString(), DateTime.UtcNow.ToLongTimeString(), str));
        }
    }
}
