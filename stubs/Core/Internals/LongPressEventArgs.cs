// Stand-in for the outside Syncfusion.Maui.Core package: the data of a long press.
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>Carries the point of a long press.</summary>
    public class LongPressEventArgs
    {
        /// <summary>Creates the event data for a long press at the given point.</summary>
        public LongPressEventArgs(Point touchPoint)
        {
            this.TouchPoint = touchPoint;
        }

        /// <summary>Gets the pressed point in the view's coordinates.</summary>
        public Point TouchPoint { get; }
    }
}
