/*
 * Declares a fragment with no view or state of its own; OnCreate only passes through to the base
 * Fragment.
 */
using Android.OS;
using Android.App;
using Android.Widget;
using Android.Views;
using Android.Graphics;


namespace RideShare.Droid
{
	public class CardLabelFragment : Fragment
	{

		public CardLabelFragment ()
		{
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

	}
}
