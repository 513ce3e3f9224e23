namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the SwipeEnded event.
    /// </summary>
    public class SwipeEndedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the data item of the row that was swiped.
        /// </summary>
        public object DataItem { get; internal set; }

        /// <summary>
        /// Gets the index of the row that was swiped.
        /// </summary>
        public int Index { get; internal set; }

        /// <summary>
        /// Gets the direction of the swipe.
        /// </summary>
        public SwipeDirection Direction { get; internal set; }

        /// <summary>
        /// Gets or sets the offset at which the row settles.
        /// </summary>
        public double Offset { get; set; }
    }
}
