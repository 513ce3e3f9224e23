namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the Swiping event.
    /// </summary>
    public class SwipingEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the data item of the row that is swiped.
        /// </summary>
        public object DataItem { get; internal set; }

        /// <summary>
        /// Gets the index of the row that is swiped.
        /// </summary>
        public int Index { get; internal set; }

        /// <summary>
        /// Gets the direction of the swipe.
        /// </summary>
        public SwipeDirection Direction { get; internal set; }

        /// <summary>
        /// Gets the offset of the swipe.
        /// </summary>
        public double Offset { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether this step of the swipe is stopped.
        /// </summary>
        public bool Handled { get; set; }
    }
}
