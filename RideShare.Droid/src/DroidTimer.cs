/*
 * Adapts System.Timers.Timer to the IPCLTimer interface so shared core code can use a timer. The
 * interval, enabled state, start and stop pass straight through to the wrapped timer, and each
 * tick is re-raised as the Elapsed event.
 */
using System;
using RideShare.Core;
using RideShare.Core.Models;

namespace RideShare.Droid
{
    using System.Timers;
    using EventHandler = System.EventHandler;

    public class DroidTimer : IPCLTimer
    {
        private Timer Timer { get; set; }

        public DroidTimer()
        {
            this.Timer = new Timer();
            this.Timer.Elapsed += this.InternalElapsed;
        }

        public double Interval
        {
            get { return this.Timer.Interval; }
            set { this.Timer.Interval = value; }
        }

        public bool Enabled
        {
            get { return this.Timer.Enabled; }
            set { this.Timer.Enabled = value; }
        }

        public event EventHandler<EventArgs> Elapsed;

        public void Start()
        {
            this.Timer.Start();
        }

        public void Stop()
        {
            this.Timer.Stop();
        }

        private void InternalElapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed is raised only when a handler is attached, with null event arguments, on the
            // timer's thread rather than the UI thread.
            if (this.Elapsed != null)
            {
                this.Elapsed(this, null);
            }
        }
    }
}
