using System.ComponentModel;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the ItemDragging event; setting Cancel stops the drag and puts the item back.
    /// </summary>
    public class ItemDraggingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Gets the step of the drag.
        /// </summary>
        public DragAction Action { get; internal set; }

        /// <summary>
        /// Gets the data item that is dragged.
        /// </summary>
        public object DataItem { get; internal set; }

        /// <summary>
        /// Gets the index of the item before the drag.
        /// </summary>
        public int OldIndex { get; internal set; }

        /// <summary>
        /// Gets the index at which the item would be dropped.
        /// </summary>
        public int NewIndex { get; internal set; }
    }
}
