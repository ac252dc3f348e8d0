/*
 * Event marking a session's start or end, built from a state and the session's id.
 */
namespace LanreLix.Core.Models
{
	public enum SessionState
	{
		Started = 1,
		Ended = 2
	};

	public class SessionEntry
	{
		private SessionState _State;
		private string _UID;

		public SessionEntry(SessionState state, string uid)
		{
			State = state;
			UID = uid;
		}

		public SessionState State { set => _State = value; }
		public string UID { set => _UID = value; }
	}
}
