namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Defines what happens to the row views when the items source changes.
    /// </summary>
    public enum ItemsSourceChangeCachingStrategy
    {
        /// <summary>
        /// The row views are created anew.
        /// </summary>
        Replace,

        /// <summary>
        /// The row views are kept and bound to the new items.
        /// </summary>
        ReuseViews
    }
}
