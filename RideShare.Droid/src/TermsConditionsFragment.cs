/*
 * Shows the terms-and-conditions layout and fills its text view with three fixed lines.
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
    public class TermsConditionsFragment : Fragment
    {
        TextView termsConditions;
        Button btnIAgree;

        public TermsConditionsFragment()
        {

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate (savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.LoginTermsConditions, container, false);    
            termsConditions = view.FindViewById<TextView>(Resource.Id.tvTermsConditions);
            btnIAgree = view.FindViewById<Button>(Resource.Id.btnIAgree);
            // The text is set in code each time the view is created, replacing whatever the layout
            // holds, and the \n sequences split it across three lines.
            termsConditions.Text = "First line \nSecond line \nThird line";
            return view;
        }
    }
}
