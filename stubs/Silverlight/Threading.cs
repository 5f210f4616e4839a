// Stands in for the Silverlight runtime: the DispatcherTimer that src/ calls. The UI thread that
// raises its Tick is Silverlight.Host.Plugin.
using System;
using System.Collections.Generic;

namespace System.Windows.Threading
{
    public class DispatcherTimer
    {
        internal static readonly List<DispatcherTimer> Started = new List<DispatcherTimer>();
        internal DateTime Due;

        public event EventHandler Tick;

        public TimeSpan Interval { get; set; }

        public void Start()
        {
            Due = DateTime.Now + Interval;
            if (!Started.Contains(this))
            {
                Started.Add(this);
            }
        }

        internal void RaiseTick()
        {
            if (Tick != null)
            {
                Tick(this, EventArgs.Empty);
            }
        }
    }
}
