/*
 * Models the user's payment details as the server returns them. It lists saved cards, each with a
 * masked number, holder, expiry, brand, label, default flag and identifying hash, and it adds
 * voucher and single-ride credit.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RideShare.Core.Models
{
    public class CreditCard {
        public CreditCard ()
		{
		}

        [JsonProperty ("masked_number")]
        public string CardNumber { get; set; }

        [JsonProperty ("holder_name")]
        public string HolderName { get; set; }

        [JsonProperty ("expiration_date")]
        public string ExpirationDate { get; set; }

        [JsonProperty ("cvv")]
        public int CVV { get; set; }

        [JsonProperty ("hash")]
        public string Hash { get; set; }

        [JsonProperty ("label")]
        public string Label { get; set; }

        [JsonProperty ("brand")]
		public string Brand { get; set; }

        [JsonProperty ("is_default")]
        public bool IsDefault { get; set; }
    }

    public class PaymentInfoJsonEntity
    {
        public PaymentInfoJsonEntity ()
		{
		}

        [JsonProperty ("credit_cards")]
        public List<CreditCard> CreditCards { get; set; }

        /// <summary>
        /// Both credits arrive as strings here, while Voucher.GetBalance reads voucher_credit as a
        /// float, so callers parse these values themselves.
        /// </summary>
        [JsonProperty ("voucher_credit")]
        public String VoucherCredit { get; set; }

        [JsonProperty ("single_ride_credit")]
        public String SingleRideCredit { get; set; }
    }
}
