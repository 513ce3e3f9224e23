// Stand-in for the outside Syncfusion.Maui.Core package: a listener for long presses.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>A listener for long presses on a view.</summary>
    public interface ILongPressGestureListener : IGestureListener
    {
        /// <summary>Called when the view is long-pressed.</summary>
        void OnLongPress(LongPressEventArgs e);
    }
}
