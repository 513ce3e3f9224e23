// Stand-in for the outside Syncfusion.Maui.Core package: a listener for right taps.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>A listener for right taps (secondary clicks) on a view.</summary>
    public interface IRightTapGestureListener : IGestureListener
    {
        /// <summary>Called when the view is right-tapped.</summary>
        void OnRightTap(RightTapEventArgs e);
    }
}
