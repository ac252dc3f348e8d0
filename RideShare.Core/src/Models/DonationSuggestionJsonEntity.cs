/*
 * Server reply for a ride that suggests a donation amount and reports the available voucher
 * credit, with the ride's hash and status string.
 */
using Newtonsoft.Json;

namespace RideShare.Core.Models
{
    public class DonationSuggestionJsonEntity
    {
        public DonationSuggestionJsonEntity()
        {
        }

        [JsonProperty("ride_hash")]
        public string RideHash { get; set; }

        [JsonProperty("suggested_donation")]
        public double SuggestedDonation { get; set; }

        [JsonProperty("voucher_credit")]
        public double VoucherCredit { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }


    }
}
