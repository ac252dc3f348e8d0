/*
 * Holds one ride offer's passenger and pickup details as plain settable properties. Parse builds
 * an offer from a JSON message object, and the copy constructor duplicates an existing one field
 * by field.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
namespace RideShare.Core.Models
{
    public class RideOffer
    {
        public RideOffer()
        {
        }

        public RideOffer(RideOffer rideOffer)
        {
            this.RideHash = rideOffer.RideHash;
            this.PassengerName = rideOffer.PassengerName;
            this.PassengerPhone = rideOffer.PassengerPhone;
            this.PassengerPicture = rideOffer.PassengerPicture;
            this.PassengerRating = rideOffer.PassengerRating;
            this.OfferLocation = rideOffer.OfferLocation;
            this.OfferAddress = rideOffer.OfferAddress;
            this.RideStatus = rideOffer.RideStatus;
        }

        public string RideHash { get; set; }
        public string PassengerName { get; set; }
        public string PassengerPhone { get; set; }
        public string PassengerPicture { get; set; }
        public int PassengerRating { get; set; }
        public string OfferLocation { get; set; }
        public string OfferAddress { get; set; }
        public string RideStatus { get; set; }

        /// <summary>
        /// The five keys read here are required: a missing key makes the indexer return null and
        /// ToString throw. RideStatus always starts as "new", whatever status the JSON carries.
        /// </summary>
        public static RideOffer Parse(JObject json)
        {
            RideOffer parsed = new RideOffer()
            {
                RideHash = json["ride_hash"].ToString(),
                OfferLocation = json["offer_location"].ToString(),
                OfferAddress = json["offer_address"].ToString(),
                PassengerName = json["passenger_name"].ToString(),
                PassengerPhone = json["passenger_phone"].ToString(),
                RideStatus = "new"
            };

            // Without the key, PassengerPicture stays null.
            if (json["passenger_picture_url"] != null)
            {
                parsed.PassengerPicture = json["passenger_picture_url"].ToString();
            }

            // The rating is read as a double with invariant culture and rounded with Math.Round's
            // default banker's rounding: "4.6" gives 5, "4.5" gives 4. Without the key it stays 0.
            if(json["passenger_rating"] != null)
            {
                parsed.PassengerRating = (int)Math.Round(Convert.ToDouble(json["passenger_rating"].ToString(), CultureInfo.InvariantCulture));
            }

            return parsed;
        }
    }
}
