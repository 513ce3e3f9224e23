using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the ItemRightTapped event.
    /// </summary>
    public class ItemRightTappedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemRightTappedEventArgs"/> class.
        /// </summary>
        public ItemRightTappedEventArgs(ItemType itemType, object dataItem, Point position)
        {
            this.ItemType = itemType;
            this.DataItem = dataItem;
            this.Position = position;
        }

        /// <summary>
        /// Gets the kind of the row that was right tapped.
        /// </summary>
        public ItemType ItemType { get; }

        /// <summary>
        /// Gets the data item of the row that was right tapped.
        /// </summary>
        public object DataItem { get; }

        /// <summary>
        /// Gets the position of the right tap on the screen.
        /// </summary>
        public Point Position { get; }
    }
}
