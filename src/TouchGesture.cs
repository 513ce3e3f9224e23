namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Defines the gestures that act on an item.
    /// </summary>
    public enum TouchGesture
    {
        /// <summary>
        /// A tap.
        /// </summary>
        Tap,

        /// <summary>
        /// A double tap.
        /// </summary>
        DoubleTap,

        /// <summary>
        /// A long press.
        /// </summary>
        LongPress
    }
}
