namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Defines whether row views are reused while scrolling.
    /// </summary>
    public enum CachingStrategy
    {
        /// <summary>
        /// Row views are reused for the rows that come into view.
        /// </summary>
        ReuseViews,

        /// <summary>
        /// New row views are created for the rows that come into view.
        /// </summary>
        CreateViews
    }
}
