/*
 * Owns the current session id, which stays null until StartNewSession first runs.
 */
using System;
using static LanreLix.Core.LanreLixSDK;
using LanreLix.Core.Models;

namespace LanreLix.Core
{
	public class SessionManager
	{
		private string _uid;
		public string UID {
			get {
				return _uid;
			}
		}

		public SessionManager() { }

		public void StartNewSession()
		{
			// Set before the dispatch so the Started entry carries the new id.
			_uid = Guid.NewGuid().ToString();
			Dispatcher.Dispatch<SessionEntry>(new SessionEntry(SessionState.Started, UID));
		}
	}
}
