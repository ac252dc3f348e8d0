/*
 * Carries an arrival time and a polygon string together as event data for a directions result.
 */
using System;
using RideShare.Core.Geocoding;

namespace RideShare.Core.Models
{
    public class DirectionsEventArgs : EventArgs
    {
        public ArrivalTime ArrivalTime;
        public String Polygon;

        public DirectionsEventArgs(ArrivalTime arrivalTime, String polygon)
        {
            ArrivalTime = arrivalTime;
            Polygon = polygon;
        }
    }
}
