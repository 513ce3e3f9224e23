using System.Collections.Generic;
using System.ComponentModel;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the SelectionChanging event; setting Cancel keeps the selection as it is.
    /// </summary>
    public class ItemSelectionChangingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Gets the items that are to be selected.
        /// </summary>
        public IList<object> AddedItems { get; internal set; }

        /// <summary>
        /// Gets the items that are to be deselected.
        /// </summary>
        public IList<object> RemovedItems { get; internal set; }
    }
}
