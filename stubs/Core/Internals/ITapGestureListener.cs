// Stand-in for the outside Syncfusion.Maui.Core package: a listener for taps.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>A listener for taps on a view.</summary>
    public interface ITapGestureListener : IGestureListener
    {
        /// <summary>Called when the view is tapped.</summary>
        void OnTap(TapEventArgs e);

        /// <summary>Called to tell the listener which view a tap is about to go to.</summary>
        void ShouldHandleTap(object? view);
    }
}
