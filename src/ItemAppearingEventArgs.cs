namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the ItemAppearing event.
    /// </summary>
    public class ItemAppearingEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the data item of the row that appears.
        /// </summary>
        public object DataItem { get; internal set; }
    }
}
