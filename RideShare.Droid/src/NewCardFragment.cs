/*
 * Collects a new card's details, reformats the number and expiration fields as the user types, and
 * saves the card from the options menu. The fields are bound to a new NewCardViewModel, so typed
 * text reaches it, and the label button toggles between two fixed strings. The SaveCard menu item
 * runs the view model's save command. When the view model raises NewCardAdded, the fragment
 * replaces itself with the card list.
 */
using System;

using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using RideShare.Core;
using ReactiveUI;
using Android.Text;
using System.Text.RegularExpressions;

namespace RideShare.Droid
{
	public class NewCardFragment : BaseFragment<NewCardViewModel>
	{
		EditText cardNumberField, cardHolderNameField, cardCvvField, cardExpirationField;
		Button cardLabelButton, cardDefaultButton;

		bool cardDefaultValue = false;
		/// <summary>
		/// Stops the number formatter from reprocessing the text it writes into the field itself.
		/// </summary>
		bool isUpdatingCardNumber;

		public NewCardFragment ()
		{
			
		}

		protected override string ScreenName {
			get {
				return "New Card";
			}
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			this.SetHasOptionsMenu (true);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView (inflater, container, savedInstanceState);

			var view = inflater.Inflate (Resource.Layout.NewCardLayout, null);

			cardNumberField = view.FindViewById<EditText> (Resource.Id.cardNumberEditText);

			cardHolderNameField = view.FindViewById<EditText> (Resource.Id.cardHolderNameEditText);

			cardCvvField = view.FindViewById<EditText> (Resource.Id.cardCVVEditText);

			cardExpirationField = view.FindViewById<EditText> (Resource.Id.cardExpirationEditText);

			cardLabelButton = view.FindViewById<Button> (Resource.Id.cardLabelButton);

			cardDefaultButton = view.FindViewById<Button> (Resource.Id.cardDefaultButton);

			cardNumberField.AfterTextChanged += (sender, e) =>
			{
				// Formatting starts at four characters. Text ending in a dash is skipped, which is
				// what stops the loop once a group has just been closed.
				if (cardNumberField.Text.Length > 3 && !cardNumberField.Text.EndsWith("-"))
				{
					// Assigning Text raises this event again. While the flag is set, that nested
					// call clears it and returns; text ending in a dash skips it, so it is also
					// cleared below.
					if (isUpdatingCardNumber)
					{
						isUpdatingCardNumber = false;
						return;
					}

					isUpdatingCardNumber = true;
					// Dashes are stripped, and a dash is added after every full group of four
					// digits. Typing a fifth digit turns "1234-5" into digits "12345" and then
					// back into "1234-5". "12345678" becomes "1234-5678-".
					var digits = e.Editable.ToString().Replace("-", string.Empty);
					cardNumberField.Text = Regex.Replace(digits, "\\d{4}", "$&-");
					// Puts the caret at the end so that typing continues after any dash that was
					// inserted.
					cardNumberField.SetSelection(cardNumberField.Text.Length);
					isUpdatingCardNumber = false;
				}
			};

			// The five-character cap leaves room for two digits, a slash and two more digits.
			cardExpirationField.SetFilters(new Android.Text.IInputFilter[] { new Android.Text.InputFilterLengthFilter(5) });
			cardExpirationField.InputType = Android.Text.InputTypes.ClassNumber;
			cardExpirationField.TextChanged += (sender, args) => {

				// After the second month digit the caret sits at 2, so "12" becomes "12/". The
				// number keyboard cannot type the slash, so code adds it; deleting the slash adds
				// no text, so it is not added back.
				if (cardExpirationField.SelectionStart == 2 && args.AfterCount > 0)
				{
					cardExpirationField.Text = cardExpirationField.Text + "/";
					cardExpirationField.SetSelection (cardExpirationField.Text.Length);
				}
			};

			// The view model has to exist before the bindings below, which read from it.
			ViewModel = new NewCardViewModel ();

			this.Bind (ViewModel, x => x.CardNumber, x => x.cardNumberField.Text);
			this.Bind (ViewModel, x => x.HolderName, x => x.cardHolderNameField.Text);
			this.Bind (ViewModel, x => x.CVV, x => x.cardCvvField.Text);
			this.Bind (ViewModel, x => x.Label, x => x.cardLabelButton.Text);
			this.Bind (ViewModel, x => x.ExpirationDate, x => x.cardExpirationField.Text);
			this.Bind (ViewModel, x => x.IsDefault, x => x.cardDefaultValue);

			// Starting label. ChangeLabel switches between this value and "Business".
			cardLabelButton.Text = "Personal";
			cardLabelButton.Click += ChangeLabel;

			// This replace is not added to the back stack, unlike the list's own transitions.
			ViewModel.NewCardAdded += (sender, e) => {
				FragmentManager.BeginTransaction().
					Replace (Resource.Id.content_frame, new ListCardsFragment()).
					Commit ();
			};

			return view;
		}

		public override void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater)
		{			
			inflater.Inflate (Resource.Menu.AddCardMenu, menu);
			base.OnCreateOptionsMenu (menu, inflater);
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Resource.Id.SaveCard:
					// Subscribe starts the command's observable. The result comes back to this
					// fragment only through NewCardAdded.
					ViewModel.SaveNewCardCommand.Execute (null).Subscribe ();
					return true;
			}
			return base.OnOptionsItemSelected (item);
		}

		void ChangeLabel(object sender, EventArgs e)
		{
			// Any text other than "Personal", including an empty label, switches to "Personal".
			if (cardLabelButton.Text == "Personal") {
				cardLabelButton.Text = "Business";
			} else {
				cardLabelButton.Text = "Personal";
			}
		}
	}
}
