/*
 * Generic base fragment that lets a ReactiveUI fragment act as the view for a view model of type
 * T. The typed ViewModel is the single store, and the untyped interface property reads and writes
 * it. Subclasses must supply ScreenName.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using ReactiveUI.Android;
using RideShare.Core;

namespace RideShare.Droid
{
    public abstract class BaseFragment<T> : ReactiveFragment, ReactiveUI.IViewFor<T>
        where T : class
    {
        RideShareApplication RideShareApplication;
        protected abstract string ScreenName { get; }
        public BaseFragment ()
        {
        }

        public T ViewModel {
            get;
            set;
        }

        object ReactiveUI.IViewFor.ViewModel {
            get { return this.ViewModel; }
            // Casting throws InvalidCastException when value is not a T. Null passes because T is
            // a reference type.
            set { this.ViewModel = (T)value; }
        }

        public override void OnCreate (Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
