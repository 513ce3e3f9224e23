// Stand-in for the outside Syncfusion.Maui.Core package: the data of a pointer action.
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>Carries a pointer action, its point and the kind of device.</summary>
    public class PointerEventArgs
    {
        /// <summary>Creates the event data for a pointer action.</summary>
        public PointerEventArgs(PointerActions action, Point touchPoint, PointerDeviceType pointerDeviceType = PointerDeviceType.Touch)
        {
            this.Action = action;
            this.TouchPoint = touchPoint;
            this.PointerDeviceType = pointerDeviceType;
        }

        /// <summary>Gets the pointer action.</summary>
        public PointerActions Action { get; }

        /// <summary>Gets the point in the view's coordinates.</summary>
        public Point TouchPoint { get; }

        /// <summary>Gets the kind of device.</summary>
        public PointerDeviceType PointerDeviceType { get; }
    }
}
