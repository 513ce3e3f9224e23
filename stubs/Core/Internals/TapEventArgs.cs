// Stand-in for the outside Syncfusion.Maui.Core package: the data of a tap.
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>Carries the point and the count of a tap.</summary>
    public class TapEventArgs
    {
        /// <summary>Creates the event data for a tap at the given point.</summary>
        public TapEventArgs(Point tapPoint, int noOfTapCount = 1)
        {
            this.TapPoint = tapPoint;
            this.NoOfTapCount = noOfTapCount;
        }

        /// <summary>Gets the tapped point in the view's coordinates.</summary>
        public Point TapPoint { get; }

        /// <summary>Gets the number of taps.</summary>
        public int NoOfTapCount { get; }
    }
}
