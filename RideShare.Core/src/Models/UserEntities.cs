/*
 * Event args that hand a UserCreatedSuccessfulJsonEntity to handlers, and a holder for Facebook
 * profile fields.
 */
using System;

namespace RideShare.Core.Models {
	public class NewUserCreatedEventArgs : EventArgs {
		public UserCreatedSuccessfulJsonEntity Data;

		public NewUserCreatedEventArgs(UserCreatedSuccessfulJsonEntity data) {
			Data = data;
		}
	}

	public class FacebookUserEntity {
		/// <summary>
		/// Each field starts as an empty string, so it is never null unless set to null later.
		/// </summary>
		public FacebookUserEntity() {
			FirstName = string.Empty;
			LastName = string.Empty;
			Email = string.Empty;
			Phone = string.Empty;
		}

		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string Email { get; set; }

		public string Phone { get; set; }
	}
}
