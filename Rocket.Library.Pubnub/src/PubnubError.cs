namespace Rocket.Library.Pubnub
{
    public class PubnubError
    {
        private string _description;

        public PubnubError()
        {
        }

        /// <summary>
        /// Status Code
        /// </summary>
        public int StatusCode { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            // Description has only a setter, so callers can assign it but cannot read it back
            // through this class.
            set { _description = value; }
        }
    }
}
