// Stand-in for the outside Syncfusion.Maui.Core package: the data of a key event.
using System;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>Carries a key and the modifier keys held with it.</summary>
    public class KeyEventArgs : EventArgs
    {
        /// <summary>Creates the event data for the given key.</summary>
        public KeyEventArgs(KeyboardKey key)
        {
            this.Key = key;
        }

        /// <summary>Gets the key.</summary>
        public KeyboardKey Key { get; }

        /// <summary>Gets or sets whether Ctrl is held.</summary>
        public bool IsCtrlKeyPressed { get; set; }

        /// <summary>Gets or sets whether Shift is held.</summary>
        public bool IsShiftKeyPressed { get; set; }

        /// <summary>Gets or sets whether the key has been handled.</summary>
        public bool Handled { get; set; }
    }
}
