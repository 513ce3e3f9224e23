namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Defines the gestures that start dragging an item.
    /// </summary>
    [Flags]
    public enum DragStartMode
    {
        /// <summary>
        /// Dragging is off.
        /// </summary>
        None = 0,

        /// <summary>
        /// Pressing an item and moving starts dragging.
        /// </summary>
        OnTap = 1,

        /// <summary>
        /// A long press on an item starts dragging.
        /// </summary>
        OnHold = 2,

        /// <summary>
        /// Pressing the drag indicator view of an item starts dragging.
        /// </summary>
        OnDragIndicator = 4
    }
}
