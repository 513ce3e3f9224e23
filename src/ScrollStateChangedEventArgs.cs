namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the ScrollStateChanged event.
    /// </summary>
    public class ScrollStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the new scrolling state.
        /// </summary>
        public ScrollState ScrollState { get; internal set; }
    }
}
