using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the ItemLongPress event.
    /// </summary>
    public class ItemLongPressEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the kind of the row that was long pressed.
        /// </summary>
        public ItemType ItemType { get; internal set; }

        /// <summary>
        /// Gets the data item of the row that was long pressed.
        /// </summary>
        public object DataItem { get; internal set; }

        /// <summary>
        /// Gets the position of the long press within the row.
        /// </summary>
        public Point Position { get; internal set; }
    }
}
