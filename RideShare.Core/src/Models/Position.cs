/*
 * Plain position sample with an id, timestamp, coordinates, accuracy and event name. It has no
 * JSON key mappings.
 */
namespace RideShare.Core.Models
{
	public class Position
    {
        public Position()
		{
		}

		public int Id { get; set; }

		public int Timestamp { get; set; }

		public float Latitude { get; set; }

		public float Longitude { get; set; }

		public int Accuracy { get; set; }

		public string EventName { get; set; }
    }
}
