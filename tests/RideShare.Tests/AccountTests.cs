/*
 * Checks both ways into the app: a known account logs straight in to the passenger map, and an
 * unknown one goes through the sign-up form and terms first.
 */
using Xunit;

namespace RideShare.Tests
{
	public class AccountTests
	{
		[Fact]
		public void KnownAccountSignsInToThePassengerMap()
		{
			using (var world = new World()) {
				var alex = world.Phone();
				Assert.Contains("LoginActivity", alex.Screen);
				alex.LogIn();
				// The map's address and camera follow this GPS fix, and the area's welcome message
				// appears after them.
				alex.Do("gps -33.8732 151.2061");
				var screen = alex.WaitFor("483 George St");
				Assert.Contains("map camera -33.8732,151.2061", screen);
				Assert.Contains("dialog \"Welcome to Sydney\"", alex.WaitFor("Welcome to Sydney"));
			}
		}

		[Fact]
		public void UnknownAccountSignsUpThroughTheTerms()
		{
			using (var world = new World()) {
				// An id the server does not know sends login to the sign-up form, prefilled with
				// the given first name.
				var sam = world.Phone("2000001", "Sam", "Newman");
				sam.Do("tap loginButton");
				var form = sam.WaitFor("NewUserActivity");
				Assert.Contains("etFirstName \"Sam\"", form);
				sam.Do("type etPhone +61400000009");
				sam.Do("type etEmail sam@example.com");
				sam.Do("tap signUpButton");
				sam.WaitFor("TermsOfServiceActivity");
				// Declining the terms still lands on the main drawer screen.
				sam.Do("tap NoButton");
				sam.WaitFor("DrawerActivity");
				sam.Do("gps -33.8732 151.2061");
				sam.WaitFor("483 George St");
			}
		}
	}
}
