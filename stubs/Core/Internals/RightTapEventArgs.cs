// Stand-in for the outside Syncfusion.Maui.Core package: the data of a right tap.
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>Carries the point of a right tap.</summary>
    public class RightTapEventArgs
    {
        /// <summary>Creates the event data for a right tap at the given point.</summary>
        public RightTapEventArgs(Point tapPoint)
        {
            this.TapPoint = tapPoint;
        }

        /// <summary>Gets the tapped point in the view's coordinates.</summary>
        public Point TapPoint { get; }
    }
}
