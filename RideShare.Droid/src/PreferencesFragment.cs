/*
 * Declares a platform fragment with no view or behavior of its own; OnCreate only defers to the
 * base class.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using RideShare.Core;

namespace RideShare.Droid
{
    public class PreferencesFragment : Fragment
    {
        public PreferencesFragment()
        {

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate (savedInstanceState);
        }
    }
}
