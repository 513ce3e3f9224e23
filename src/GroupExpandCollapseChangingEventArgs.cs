using Syncfusion.Maui.DataSource;

using System.ComponentModel;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the GroupExpanding and GroupCollapsing events; setting Cancel keeps the group as it is.
    /// </summary>
    public class GroupExpandCollapseChangingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Gets the group that is to be expanded or collapsed.
        /// </summary>
        public Group Group { get; internal set; }
    }
}
