/*
 * Generic base activity that lets a ReactiveUI activity act as the view for a view model of type
 * T. The typed ViewModel is the single store, and the untyped interface property reads and writes
 * it. Subclasses must supply ScreenName.
 */
using ReactiveUI.Mobile;
using ReactiveUI.Android;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.App;
using RideShare.Core;

namespace RideShare.Droid.Activities
{
    public abstract class BaseActivity<T> : ReactiveActivity, ReactiveUI.IViewFor<T>
        where T : class
    {   
        RideShareApplication RideShareApplication;
        protected abstract string ScreenName { get; }
        public BaseActivity ()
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

        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
