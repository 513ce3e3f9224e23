// Stand-in for the outside Syncfusion.Maui.Core package: a listener for raw pointer input.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>A listener for raw pointer input on a view.</summary>
    public interface ITouchListener
    {
        /// <summary>Gets whether the listener handles the touches it receives.</summary>
        bool IsTouchHandled { get; }

        /// <summary>Called for each pointer action on the view.</summary>
        void OnTouch(PointerEventArgs e);
    }
}
