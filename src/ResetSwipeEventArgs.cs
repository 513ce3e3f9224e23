namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the SwipeReset event.
    /// </summary>
    public class ResetSwipeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the data item of the row whose swipe is reset.
        /// </summary>
        public object DataItem { get; internal set; }

        /// <summary>
        /// Gets the index of the row whose swipe is reset.
        /// </summary>
        public int Index { get; internal set; }

        /// <summary>
        /// Gets the offset of the swipe that is reset.
        /// </summary>
        public double OffSet { get; internal set; }
    }
}
