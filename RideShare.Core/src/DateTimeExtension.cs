using System;

/// <summary>
/// Date time extension.
/// </summary>
public static class DateTimeExtension
{
    // Gets the total amount of seconds from January 1, 1970
    public static double ToUnixTimestamp(this DateTime source)
    {
        // Values of Unspecified kind are treated as local time. 1970-01-01 00:00:01 UTC gives 1.
        return (source.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }
}
