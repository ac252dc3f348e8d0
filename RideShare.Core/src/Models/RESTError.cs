/*
 * Carries a failed call's status code, an error dictionary and an optional exception, and exposes
 * the code to report through APIError.
 */
using System;
using System.Collections.Generic;

namespace RideShare.Core.Models
{
	public class RESTError
	{
		public RESTError()
		{
		}

		public RESTError (int statusCode, string errorMessage, Exception ex = null) {
			this.statusCode = statusCode;
			this.errorMessage = new Dictionary<string, string>();
			this.errorMessage.Add ("error_code", errorMessage);
			if (ex != null) {
				this.exception = ex;
			}
		}

		public int statusCode { get; set; }

		public Dictionary<string,string> errorMessage { get; set; }

		public Exception exception { get; set; }

        /// <summary>
        /// Reads the "error_code" entry, so new RESTError(-1, "X").APIError is "X". A parameterless
        /// instance has no dictionary and yields the fixed fallback instead.
        /// </summary>
        public string APIError { 
            get
            {
                var result = "ERR0006";
                string code;
                if (errorMessage != null && errorMessage.TryGetValue("error_code", out code))
                {
                    result = code;
                }
                return result;
            }
        }
	}
}
