namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Defines where a sticky footer stands.
    /// </summary>
    public enum ListViewFooterPosition
    {
        /// <summary>
        /// At the bottom edge of the view.
        /// </summary>
        Bottom,

        /// <summary>
        /// Right after the last item when the items do not fill the view, else at the bottom edge.
        /// </summary>
        Default
    }
}
