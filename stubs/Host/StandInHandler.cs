// Stand-in for the platform's native view handlers, used by the tests and the example: a handler for any view, with a plain object as its native view.
using System;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;

namespace StandIn
{
    /// <summary>A handler for any view: leaves measure to their requested size, layouts measure and arrange their children.</summary>
    public class StandInHandler : ViewHandler<IView, object>
    {
        /// <summary>Creates a handler using the standard view mappers.</summary>
        public StandInHandler()
            : base(ViewHandler.ViewMapper, ViewHandler.ViewCommandMapper)
        {
        }

        /// <summary>Gets how many times the view asked to be redrawn.</summary>
        public int RedrawCount { get; private set; }

        /// <summary>Counts the view's requests to be redrawn, as a platform redraws it; passes every command on.</summary>
        public override void Invoke(string command, object? args = null)
        {
            if (command == "InvalidateDrawable")
            {
                this.RedrawCount++;
            }

            base.Invoke(command, args);
        }

        /// <summary>Returns the requested width and height where set, else the layout's measure (0 for leaves), clamped to the constraints.</summary>
        public override Size GetDesiredSize(double widthConstraint, double heightConstraint)
        {
            var view = this.VirtualView;
            if (view == null)
            {
                return Size.Zero;
            }

            var measured = Size.Zero;
            if (view is ICrossPlatformLayout layout)
            {
                measured = layout.CrossPlatformMeasure(
                    view.Width >= 0 ? view.Width : widthConstraint,
                    view.Height >= 0 ? view.Height : heightConstraint);
            }

            double width = view.Width >= 0 ? view.Width : measured.Width;
            double height = view.Height >= 0 ? view.Height : measured.Height;
            return new Size(Math.Min(width, widthConstraint), Math.Min(height, heightConstraint));
        }

        /// <summary>Arranges a layout's children within the given frame, as a platform's layout pass does.</summary>
        public override void PlatformArrange(Rect frame)
        {
            if (this.VirtualView is ICrossPlatformLayout layout)
            {
                layout.CrossPlatformArrange(new Rect(0, 0, frame.Width, frame.Height));
            }
        }

        /// <summary>Creates the stand-in native view.</summary>
        protected override object CreatePlatformView() => new object();
    }
}
