using System.Collections.Generic;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the SelectionChanged event.
    /// </summary>
    public class ItemSelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the items that were selected.
        /// </summary>
        public IList<object> AddedItems { get; internal set; }

        /// <summary>
        /// Gets the items that were deselected.
        /// </summary>
        public IList<object> RemovedItems { get; internal set; }
    }
}
