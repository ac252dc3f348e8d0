/*
 * Body sent when a ride finishes: the recorded track as string pairs, plus any toll.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RideShare.Core
{
    public class FinishRideJsonEntity
    {
        [JsonProperty("track_json")]
        public Dictionary<string,string> Track { get; set; }

        [JsonProperty("toll_amount")]
        public float TollAmount { get; set; }

        /// <summary>
        /// The defaults give zero toll and an empty track, so an untouched instance serializes the
        /// track as {} rather than null.
        /// </summary>
        public FinishRideJsonEntity()
        {
            TollAmount = 0;
            Track = new Dictionary<string, string>();
        }

    }
}
