using System;
using System.Threading;

namespace Multimeters
{
    /// <summary>
    /// A timer for the sampling interval. Timer is raised on a pool thread, off the UI thread.
    /// </summary>
    public class MMTimer
    {
        private System.Threading.Timer timer;
        public event EventHandler Timer;

        /// <summary>
        /// True from Start until Stop, or until the one tick of a timer that is not periodic.
        /// </summary>
        public bool IsStart { get; private set; }

        /// <summary>
        /// Starts ticking after interval milliseconds, and again every interval when periodic.
        /// </summary>
        public void Start(uint interval, bool periodic)
        {
            Stop();
            IsStart = true;
            timer = new System.Threading.Timer(Tick, periodic, (long)interval, periodic ? (long)interval : Timeout.Infinite);
        }

        public void Stop()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
            IsStart = false;
        }

        private void Tick(object periodic)
        {
            if (!(bool)periodic) IsStart = false;
            EventHandler handler = Timer;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
