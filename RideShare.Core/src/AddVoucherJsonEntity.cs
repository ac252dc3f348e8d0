/*
 * Holds the body sent to redeem a voucher code in an area, and the reply describing the added
 * voucher: its hash, code, amount, expiry and whether it can be used.
 */
using System;
using Newtonsoft.Json;

namespace RideShare.Core
{
    public class AddVoucherJsonEntity
    {
        public AddVoucherJsonEntity()
        {
        }

        [JsonProperty("area_code")]
        public string AreaCode { get; set; }

        [JsonProperty("voucher_code")]
        public string VoucherCode { get; set; }
    }

    public class VoucherAddedJsonEntity
    {
        public VoucherAddedJsonEntity()
        {

        }

		[JsonProperty ("hash")]
		public string Hash { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

		[JsonProperty ("amount")]
		public float Amount { get; set; }

		[JsonProperty ("expire_at")]
		public DateTime ExpireAt { get; set; }

		[JsonProperty ("can_use")]
		public bool CanUse { get; set; }
    }
}
