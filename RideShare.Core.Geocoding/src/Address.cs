/*
 * Abstract base for geocoding results; Json.NET uses the parameterless constructor, and ToString
 * returns formatted_address.
 */
using Newtonsoft.Json;

namespace RideShare.Core.Geocoding
{
    public abstract class Address
    {
        [JsonConstructor]
        public Address()
        {

        }
        public string formatted_address { get; set; }

        public override string ToString()
        {
            return formatted_address;
        }
    }
}
