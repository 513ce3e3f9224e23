namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the QueryItemSize event; a handler that sets ItemSize and Handled decides the size of the row.
    /// </summary>
    public class QueryItemSizeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the index of the row.
        /// </summary>
        public int ItemIndex { get; internal set; }

        /// <summary>
        /// Gets the data item of the row.
        /// </summary>
        public object DataItem { get; internal set; }

        /// <summary>
        /// Gets or sets the size of the row.
        /// </summary>
        public double ItemSize { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the handler decides the size of the row.
        /// </summary>
        public bool Handled { get; set; }
    }
}
