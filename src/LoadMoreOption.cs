namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Defines how more items are loaded.
    /// </summary>
    public enum LoadMoreOption
    {
        /// <summary>
        /// No load more.
        /// </summary>
        None,

        /// <summary>
        /// A load more row with a button that loads more items when clicked.
        /// </summary>
        Manual,

        /// <summary>
        /// More items are loaded when the end of the items comes into view.
        /// </summary>
        Auto,

        /// <summary>
        /// More items are loaded when scrolling reaches the end of the items.
        /// </summary>
        AutoOnScroll
    }
}
