/*
 * Wraps a deserialized driver record as event arguments, exposing it through the public Data field
 * that the constructor sets.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RideShare.Core;

namespace RideShare.Core.Models {
	public class DriverInformationEventArgs : EventArgs
	{
		public DriverInformationJsonEntity Data;

		public DriverInformationEventArgs (DriverInformationJsonEntity data)
		{
			Data = data;
		}
	}
}
