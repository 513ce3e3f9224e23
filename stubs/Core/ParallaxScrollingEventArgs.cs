// Stand-in for the outside Syncfusion.Maui.Core package: the data of a parallax scrolling event.
using System;

namespace Syncfusion.Maui.Core
{
    /// <summary>Carries the scroll offsets of a scrolling parallax view.</summary>
    public class ParallaxScrollingEventArgs : EventArgs
    {
        /// <summary>Creates the event data with the given offsets.</summary>
        public ParallaxScrollingEventArgs(double scrollX, double scrollY)
        {
            this.ScrollX = scrollX;
            this.ScrollY = scrollY;
        }

        /// <summary>Gets the horizontal scroll offset.</summary>
        public double ScrollX { get; }

        /// <summary>Gets the vertical scroll offset.</summary>
        public double ScrollY { get; }
    }
}
