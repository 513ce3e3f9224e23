using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the ItemDoubleTapped event.
    /// </summary>
    public class ItemDoubleTappedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the kind of the row that was double tapped.
        /// </summary>
        public ItemType ItemType { get; internal set; }

        /// <summary>
        /// Gets the data item of the row that was double tapped.
        /// </summary>
        public object DataItem { get; internal set; }

        /// <summary>
        /// Gets the position of the double tap within the row.
        /// </summary>
        public Point Position { get; internal set; }
    }
}
