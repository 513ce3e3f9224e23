// Stand-in for the outside Syncfusion.Maui.Core package: the keys a keyboard listener can receive.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>A keyboard key.</summary>
    public enum KeyboardKey
    {
        /// <summary>No key.</summary>
        None,

        /// <summary>The up arrow.</summary>
        Up,

        /// <summary>The down arrow.</summary>
        Down,

        /// <summary>The left arrow.</summary>
        Left,

        /// <summary>The right arrow.</summary>
        Right,

        /// <summary>The Enter key.</summary>
        Enter,

        /// <summary>The space bar.</summary>
        Space,

        /// <summary>The Tab key.</summary>
        Tab,

        /// <summary>The Home key.</summary>
        Home,

        /// <summary>The End key.</summary>
        End,

        /// <summary>The Page Up key.</summary>
        PageUp,

        /// <summary>The Page Down key.</summary>
        PageDown,

        /// <summary>The Escape key.</summary>
        Escape,
    }
}
