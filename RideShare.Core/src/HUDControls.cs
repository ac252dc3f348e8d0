/*
 * Exposes one shared IHUDControls implementation, resolved from the Splat service locator on the
 * first read of Instance and cached after that.
 */
using Splat;
using System.Reactive.Subjects;
using System.Reactive.Linq;

namespace RideShare.Core
{
    public class HUDControls
    {
        static IHUDControls _instance;

        public HUDControls()
        {
            
        }

        #region Instance
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static IHUDControls Instance
        {
            get
            {
                // If the locator returns null, nothing is cached and the lookup runs again on the
                // next read.
                if (_instance == null)
                {
                    _instance = Locator.Current.GetService<IHUDControls>();

                }
                return _instance;
            }
        }
        #endregion

    }
}
