/*
 * Position update body that pairs a track of string pairs with a token.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RideShare.Core
{
    public class UDPPositionJsonEntity
    {
        public UDPPositionJsonEntity() { }
        [JsonProperty("track")]
        public Dictionary<string, string> Track { get; set; }

        [JsonProperty ("token")]
        public string Token { get; set; }
    }
}
