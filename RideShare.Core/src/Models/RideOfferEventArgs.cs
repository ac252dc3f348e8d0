/*
 * Event data that wraps a single RideOffer for handlers.
 */
using System;

namespace RideShare.Core.Models
{
    public class RideOfferEventArgs : EventArgs
    {
        public RideOffer RideOffer;

        public RideOfferEventArgs(RideOffer offer)
        {
            RideOffer = offer;
        }
    }
}
