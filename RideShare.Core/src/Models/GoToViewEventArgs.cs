/*
 * Event data naming a view to open, plus an optional auxiliary string that defaults to empty.
 */
using System;

namespace RideShare.Core.Models
{
    public class GoToViewEventArgs : EventArgs
    {
        public string View;
        public string Aux;

        public GoToViewEventArgs(string viewIdentifier, string aux = "")
        {
            View = viewIdentifier;
            Aux = aux;
        }
    }
}
