/*
 * Request body that rates a ride and pays an amount with a card named by its hash, optionally
 * using credit.
 */
using Newtonsoft.Json;

namespace RideShare.Core
{
    public class DonateAndRateJsonEntity
    {
        public DonateAndRateJsonEntity()
        {
        }

        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("card")]
        public string CardHash { get; set; }

        [JsonProperty("rating")]
        public int Rating { get; set; }

        [JsonProperty("use_credit")]
        public bool UseCredit { get; set; }
    }
}
