/*
 * Holds a single bindable flag, DriverMode, for the sliding menu. Setting it raises a change
 * notification only when the value actually changes, so views bound to it refresh.
 */
using ReactiveUI;
using System.Runtime.Serialization;

namespace RideShare.Core
{
    [DataContract]
    public class SlidingMenuViewModel : ReactiveObject
    {
        #region Fields

        private bool _driverMode;

        #endregion

        public SlidingMenuViewModel()
        {
        }

        #region Properties

        public bool DriverMode { 
            get
            {
                return _driverMode;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _driverMode, value, "DriverMode");
            }
        }

        #endregion
    }
}
