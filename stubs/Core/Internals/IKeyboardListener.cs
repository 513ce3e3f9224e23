// Stand-in for the outside Syncfusion.Maui.Core package: a listener for key presses.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>A listener for key presses on a view.</summary>
    public interface IKeyboardListener
    {
        /// <summary>Gets whether the view can take the keyboard focus.</summary>
        bool CanBecomeFirstResponder { get; }

        /// <summary>Called when a key goes down.</summary>
        void OnKeyDown(KeyEventArgs args)
        {
        }

        /// <summary>Called when a key goes up.</summary>
        void OnKeyUp(KeyEventArgs args)
        {
        }
    }
}
