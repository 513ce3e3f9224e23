namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Defines where the load more row stands.
    /// </summary>
    public enum LoadMorePosition
    {
        /// <summary>
        /// After the last item.
        /// </summary>
        BelowItem,

        /// <summary>
        /// Before the first item.
        /// </summary>
        AboveItem
    }
}
