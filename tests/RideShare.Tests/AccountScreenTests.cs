/*
 * Drives the account screens of a device process through World and Phone: each test signs in,
 * opens one drawer row through SignedIn, then sends device commands and checks the screen text
 * they return. Phone.Do returns the screen printed right after a command, while WaitFor keeps
 * sending short waits until a text appears. So anything that needs a server reply is awaited with
 * WaitFor rather than asserted straight after Do. The help test also reads the server's private
 * Store field by reflection to see the logs the app uploaded.
 */
using System.Reflection;
using RideShare.Stubs.Server;
using Xunit;

namespace RideShare.Tests
{
	/// <summary>The account screens reached from the drawer: payment, promotions, profile, share and help.</summary>
	public class AccountScreenTests
	{
		[Fact]
		public void CardsAreAddedShownMadeDefaultAndRemoved()
		{
			using (var world = new World()) {
				// Row 2 of the drawer opens the payment screen, where the card list and buttons
				// used below live.
				var alex = SignedIn(world, 2);
				alex.AddCard("4242424242424242");
				alex.AddCard("5555555555554444", "11/29");
				// Cards are listed by index in the order added, so the second card sits at [1],
				// showing only its last four digits.
				Assert.Contains("[1] **** **** **** 4444", alex.Screen);
				alex.Do("tap cardListView 1");
				Assert.Contains("makeDefaultSwitch \"DEFAULT CARD\" off", alex.Screen);
				alex.Do("check makeDefaultSwitch on");
				// Turning the switch on sends a request, and the switch then shows as disabled
				// once the card is default, so the test waits for that state instead of asserting
				// right after the tap.
				alex.WaitFor("makeDefaultSwitch \"DEFAULT CARD\" on disabled");
				alex.Do("back");
				alex.WaitFor("[1] **** **** **** 4444");
				// Only one card is default at a time: after the second card became default, the
				// first card's details show the switch off.
				Assert.Contains("makeDefaultSwitch \"DEFAULT CARD\" off", alex.Do("tap cardListView 0"));
				alex.Do("tap removeCardButton");
				alex.Do("tap Yes");
				// After card 0 is removed and the removal confirmed, the remaining card moves up
				// to index 0 and no 4242 number is left on screen.
				Assert.DoesNotContain("4242", alex.WaitFor("[0] **** **** **** 4444"));
				// A drawer section drops the card's details from the back stack: back never shows two screens.
				alex.Do("tap cardListView 0");
				// Drawer row 5 opens the help screen, which holds HelpSendLogs.
				alex.Do("tap left_drawer 5");
				var screen = alex.Do("back");
				Assert.False(screen.Contains("HelpSendLogs") && screen.Contains("cardListView"), screen);
			}
		}

		[Fact]
		public void CardFormErrorsKeepTheCardOut()
		{
			using (var world = new World()) {
				var alex = SignedIn(world, 2);
				alex.Do("tap addCardButton");
				alex.Do("type cardHolderNameEditText Alex Rider");
				alex.Do("type cardCVVEditText 123");
				alex.Do("type cardExpirationEditText 12/30");
				// A bad number, then a past expiry, then a missing name: each save gives the error.
				foreach (var fields in new[] { "cardNumberEditText 4242424242424241", "cardNumberEditText 4242424242424242|cardExpirationEditText 12/20",
						"cardExpirationEditText 12/30|cardHolderNameEditText" }) {
					// Each entry lists fields separated by '|'. The third entry restores a valid
					// expiry and types the name field with no text after it.
					foreach (var field in fields.Split('|'))
						alex.Do("type " + field);
					alex.Do("menu SAVE");
					// The error comes back as a dialog after the save request, so the test waits
					// for the dialog and closes it with OK before the next try.
					Assert.Contains("Error saving your credit card", alex.WaitFor("dialog"));
					alex.Do("tap OK");
				}
				// Back on the list no masked number appears, so none of the three attempts saved a
				// card.
				Assert.DoesNotContain("****", alex.Do("back"));
			}
		}

		[Fact]
		public void VouchersRaiseTheCreditAndTheStagingCodeEntersStaging()
		{
			using (var world = new World()) {
				// Row 3 opens the promotions screen, whose credit starts at zero.
				var alex = SignedIn(world, 3);
				Assert.Contains("creditValueText \"$ 0\"", alex.Screen);
				Assert.Contains("There must be a typo", ApplyVoucher(alex, "NOPE"));
				// ApplyVoucher waits for the reply dialog and dismisses it, so the credit change
				// is awaited on the screen behind it.
				ApplyVoucher(alex, "WELCOME10");
				alex.WaitFor("creditValueText \"$ 10\"");
				// A code counts once per account: applying it again gives the already-used
				// message, and the credit stays at 10.
				Assert.Contains("You have already used this code!", ApplyVoucher(alex, "WELCOME10"));
				// ApplyVoucher leaves the staging dialog open, so it is closed here; the app then
				// returns to the ride request screen.
				Assert.Contains("You are entering STAGING mode!", ApplyVoucher(alex, "YOUR_STAGING_VOUCHER_CODE"));
				alex.Do("tap OK");
				alex.WaitFor("requestRideButton");
				alex.Do("tap left_drawer 3");
				ApplyVoucher(alex, "HARBOUR5");
				// 15 is the earlier 10 plus 5 from this code, so the credit carries over into
				// staging.
				alex.WaitFor("creditValueText \"$ 15\"");
			}
		}

		[Fact]
		public void ProfileIsEditedSavedAndLoggedOut()
		{
			using (var world = new World()) {
				// Row 1 opens the profile. Its fields fill in once the profile loads, hence the
				// wait for the phone number.
				var alex = SignedIn(world, 1);
				Assert.Contains("tvProfileFullName \"Alex Rider\"", alex.WaitFor("+61400000001"));
				Assert.Contains("tvProfileEmail \"alex.rider@example.com\"", alex.Screen);
				alex.Do("menu EDIT");
				alex.Do("type etProfileEmail alex.new@example.com");
				alex.Do("type etProfilePhone +61400111222");
				alex.Do("menu SAVE");
				alex.WaitFor("tvProfileEmail");
				// Leaving for the map and coming back reopens the profile, so the email and phone
				// checked next come from a fresh screen and not from the edit form.
				alex.Do("tap left_drawer 0");
				alex.Do("tap left_drawer 1");
				Assert.Contains("tvProfileEmail \"alex.new@example.com\"", alex.WaitFor("+61400111222"));
				alex.Do("menu EDIT");
				alex.Do("type etProfilePhone +61400999999");
				// CANCEL drops the unsaved phone edit: the view still shows the last saved number.
				Assert.Contains("tvProfilePhone \"+61400111222\"", alex.Do("menu CANCEL"));
				alex.Do("tap btnLogOut");
				// Logging out leads back to the login screen.
				alex.WaitFor("LoginActivity");
			}
		}

		[Fact]
		public void ShareButtonsSendTheReferralTexts()
		{
			using (var world = new World()) {
				// Row 4 opens the share screen.
				var alex = SignedIn(world, 4);
				// Each share button prints the intent it launched. The email one carries the mail
				// type and a referral text with the user's code.
				Assert.Contains("type=message/rfc822", alex.Do("tap emailShareButton"));
				Assert.Contains("Sign up with my code ALEXR10", alex.Screen);
				Assert.Contains("data=smsto: sms_body=Get $10 off your first CyveTix ride with my code ALEXR10", alex.Do("tap smsShareButton"));
				Assert.Contains("package=com.twitter.android android.intent.extra.TEXT=Getting around Sydney with CyveTix - use code ALEXR10", alex.Do("tap twitterShareButton"));
				Assert.Contains("description=I ride with CyveTix in Sydney. Use my code ALEXR10", alex.Do("tap facebookShareButton"));
			}
		}

		[Fact]
		public void HelpShowsHowItWorksMailsUsAndSendsTheLogs()
		{
			using (var world = new World()) {
				// Row 5 opens help, which shows the app version.
				var alex = SignedIn(world, 5);
				Assert.Contains("versionText \"Version 2.1\"", alex.Screen);
				Assert.Contains("android.intent.extra.EMAIL=[support@carpool.example]", alex.Do("tap HelpEmailUs"));
				// How it works opens the intro pager at its first page.
				Assert.Contains("ViewPager loginPages page 0/4", alex.Do("tap HelpHowItWorks"));
				alex.Do("back");
				alex.Do("tap HelpSendLogs");
				alex.WaitFor("Thank you");
				// Store is a private instance field of ServerApp. It is read by reflection so the
				// uploaded logs can be checked on the server itself.
				var logs = ((Store)typeof(ServerApp).GetField("Store", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(world.Server)).Logs;
				Assert.Contains(logs, l => l.Contains("Wake Up Call success: SYD"));
			}
		}

		/// <summary>Alex signed in at Town Hall, the welcome message closed, on the drawer row's screen.</summary>
		static Phone SignedIn(World world, int drawerRow)
		{
			// Signs in with the default GPS fix and closes the welcome message before the drawer
			// row is opened.
			var alex = world.Phone().SignedIn();
			alex.Do("tap left_drawer " + drawerRow);
			// While a progress HUD shows, waits in 0.3 s steps at most 100 times, so a test starts
			// on a loaded screen. After that the screen is returned as it is.
			for (int i = 0; i < 100 && alex.Screen.Contains("hud:"); i++)
				alex.Do("wait 0.3");
			return alex;
		}

		static string ApplyVoucher(Phone phone, string code)
		{
			// Types the code, applies it and returns the screen that holds the reply dialog.
			phone.Do("type etCreditCode " + code);
			phone.Do("tap applyGiftButton");
			var screen = phone.WaitFor("dialog");
			// A STAGING dialog is left open so the caller can check it and tap OK itself; any
			// other dialog is dismissed here.
			if (!screen.Contains("STAGING"))
				phone.Do("tap OK");
			return screen;
		}
	}
}
