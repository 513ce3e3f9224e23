// Stand-in for the outside Syncfusion.Maui.Core package: a view that a parallax control can follow while it scrolls.
using System;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core
{
    /// <summary>A scrollable view that reports its scrolling to a parallax control.</summary>
    public interface IParallaxView
    {
        /// <summary>Gets or sets the size of the scrollable content.</summary>
        Size ScrollableContentSize { get; set; }

        /// <summary>Raised when the view scrolls.</summary>
        event EventHandler<ParallaxScrollingEventArgs> Scrolling;
    }
}
