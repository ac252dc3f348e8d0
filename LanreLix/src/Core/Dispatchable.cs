/*
 * Base for dispatched models, holding a timestamp and a write-only session id.
 */
using System;

namespace LanreLix.Core
{
	public class Dispatchable
	{
		private DateTime _Date;
		private string _Session;

		public DateTime Date { get => _Date; set => _Date = value; }
		public string Session { set => _Session = value; }

		public Dispatchable() { }
	}
}
