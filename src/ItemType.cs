namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Defines the kinds of rows that the list view shows.
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// A data item.
        /// </summary>
        Item,

        /// <summary>
        /// The header of a group.
        /// </summary>
        GroupHeader,

        /// <summary>
        /// The header of the list.
        /// </summary>
        Header,

        /// <summary>
        /// The footer of the list.
        /// </summary>
        Footer,

        /// <summary>
        /// The load more row.
        /// </summary>
        LoadMore,

        /// <summary>
        /// The view shown when there is nothing to show.
        /// </summary>
        EmptyView
    }
}
