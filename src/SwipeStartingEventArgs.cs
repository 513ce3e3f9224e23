using System.ComponentModel;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the SwipeStarting event; setting Cancel stops the swipe.
    /// </summary>
    public class SwipeStartingEventArgs : CancelEventArgs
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
    }
}
