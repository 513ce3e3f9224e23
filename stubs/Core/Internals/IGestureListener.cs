// Stand-in for the outside Syncfusion.Maui.Core package: the base of every gesture listener.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>A listener for gestures delivered to a view.</summary>
    public interface IGestureListener
    {
    }
}
