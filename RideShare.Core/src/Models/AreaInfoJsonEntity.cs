/*
 * Describes the user's area as the server returns it in one object. It holds the subscription key,
 * geocoder setup, support contacts, fees and campaign amounts. It also holds the state of any
 * current ride, with driver and passenger details, pending donations and a message of the day.
 * Json.NET leaves any key missing from the reply at its default, so strings and arrays stay null,
 * numbers stay 0 and booleans stay false.
 */
using System;
using Newtonsoft.Json;

namespace RideShare.Core.Models
{
    public class AreaInfoJsonEntity {
        public AreaInfoJsonEntity ()
		{
		}

        [JsonProperty ("subscribe_key")]
        public string SubscribeKey { get; set; }
        
        [JsonProperty ("geocoder")]
        public string GeoCoder { get; set; }
        
        [JsonProperty ("geocoder_config")]
        public GeoCoderConfig GeoCoderConfig { get; set; }
        
        [JsonProperty ("area_name")]
        public string AreaName { get; set; }
        
        [JsonProperty ("area_code")]
        public string AreaCode { get; set; }
        
        /// <summary>
        /// The ride's role and status arrive as plain strings, and ride_hash names the ride, so
        /// readers compare them against the server's own values.
        /// </summary>
        [JsonProperty ("ride_role")]
        public string Role { get; set; }
        
        [JsonProperty ("ride_hash")]
        public string RideHash { get; set; }

        [JsonProperty ("ride_status")]
        public string Status { get; set; }

        /// <summary>
        /// This is false when has_update is absent. The URL that goes with it is read from the
        /// "upgrade_url" key.
        /// </summary>
        [JsonProperty ("has_update")]
        public bool HasUpdate { get; set; }

        [JsonProperty ("upgrade_url")]
        public string UpdateUrl { get; set; }

        [JsonProperty ("referral_code")]
        public string ReferralCode { get; set; }
        
        [JsonProperty ("request_position")]
        public string RequestPosition { get; set; }
        
        [JsonProperty ("request_address")]
        public string RequestAddress { get; set; }
        
        [JsonProperty ("driver_name")]
        public string DriverName { get; set; }
        
        [JsonProperty ("driver_phone")]
        public string DriverPhone { get; set; }
        
        [JsonProperty ("driver_picture_url")]
        public string DriverPhoto { get; set; }
        
        [JsonProperty ("car_picture_url")]
        public string CarPhoto { get; set; }

        [JsonProperty ("driver_rating")]
        public float DriverRating { get; set; }
        
        [JsonProperty ("passenger_name")]
        public string PassengerName { get; set; }
        
        [JsonProperty ("passenger_phone")]
        public string PassengerPhone { get; set; }
        
        [JsonProperty ("passenger_picture_url")]
        public string PassengerPicture { get; set; }
        
        [JsonProperty ("passenger_rating")]
        public float PassengerRating { get; set; }

		/// <summary>
		/// This is null, not an empty array, when the reply has no pending_donations key.
		/// </summary>
		[JsonProperty ("pending_donations")]
		public PendingDonationJsonEntity[] PendingDonations { get; set; }

		[JsonProperty ("motd")]
        public MessageOfTheDayJsonEntity MessageOfTheDay { get; set; }
        
        [JsonProperty ("area_user_support_phone")]
        public string AreaUserSupportPhone { get; set; }
        
        [JsonProperty ("area_user_support_email")]
        public string AreaUserSupportEmail { get; set; }
        
        [JsonProperty ("area_driver_support_phone")]
        public string AreaDriverSupportPhone { get; set; }
        
        [JsonProperty ("area_driver_support_email")]
        public string AreaDriverSupportEmail { get; set; }

        [JsonProperty ("area_cancellation_fee")]
        public Double AreaCancellationFee { get; set; }

        /// <summary>
        /// Both campaign amounts stay as the server's raw strings, unlike the numeric cancellation
        /// fee, so any parsing or formatting happens where they are used.
        /// </summary>
        [JsonProperty ("area_referral_campaign_amount")]
        public String ReferralAmount { get; set; }

        [JsonProperty ("area_reward_campaign_amount")]
        public String RewardAmount { get; set; }
    }
}
