/*
 * Holds a route result between two points: distance and duration, each as text and as an integer,
 * plus a route polyline string.
 */
using System;

namespace RideShare.Core.Geocoding
{
    public class ArrivalTime
    {
        /// <summary>
        /// Defaults keep the three strings empty rather than null and the two numbers at zero.
        /// </summary>
        public ArrivalTime()
        {
            DistanceText = String.Empty;
            DistanceInt = 0;
            DurationText = String.Empty;
            DurationInt = 0;
            RoutePolyline = String.Empty;
        }

        public String DistanceText { get; set; }
        public int DistanceInt { get; set; }

        public String DurationText { get; set; }
        public int DurationInt { get; set; }

        public String RoutePolyline { get; set; }
    }
}
