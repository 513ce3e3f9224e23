namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Defines the steps of dragging an item.
    /// </summary>
    public enum DragAction
    {
        /// <summary>
        /// The drag starts.
        /// </summary>
        Start,

        /// <summary>
        /// The item is being dragged.
        /// </summary>
        Dragging,

        /// <summary>
        /// The item is dropped.
        /// </summary>
        Drop
    }
}
