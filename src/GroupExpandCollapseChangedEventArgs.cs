using Syncfusion.Maui.DataSource;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the GroupExpanded and GroupCollapsed events.
    /// </summary>
    public class GroupExpandCollapseChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the group that was expanded or collapsed.
        /// </summary>
        public Group Group { get; internal set; }
    }
}
