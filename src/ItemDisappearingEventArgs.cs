namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the ItemDisappearing event.
    /// </summary>
    public class ItemDisappearingEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the data item of the row that disappears.
        /// </summary>
        public object DataItem { get; internal set; }
    }
}
