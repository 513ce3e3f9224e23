// Stand-in for the outside Syncfusion.Maui.Core package: a listener for double taps.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>A listener for double taps on a view.</summary>
    public interface IDoubleTapGestureListener : IGestureListener
    {
        /// <summary>Called when the view is double-tapped.</summary>
        void OnDoubleTap(TapEventArgs e);
    }
}
