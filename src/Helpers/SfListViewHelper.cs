namespace Syncfusion.Maui.ListView.Helpers
{
    /// <summary>
    /// Provides the checks and offsets that the parts of the <see cref="SfListView"/> share.
    /// </summary>
    internal static class SfListViewHelper
    {
        /// <summary>
        /// Gets a value indicating whether the items draw a border.
        /// </summary>
        internal static bool CanShowBorder(this SfListView listView)
        {
            return listView.ShowItemBorder;
        }

        /// <summary>
        /// Gets a value indicating whether all four sides of a thickness are equal.
        /// </summary>
        internal static bool HasEvenThickness(this SfListView listView, Thickness thickness)
        {
            return thickness.Left == thickness.Top && thickness.Top == thickness.Right && thickness.Right == thickness.Bottom;
        }

        /// <summary>
        /// Gets a value indicating whether the empty view is shown.
        /// </summary>
        internal static bool CheckEmptyView(this SfListView listView)
        {
            return listView.EmptyViewItem != null;
        }

        /// <summary>
        /// Gets a value indicating whether the header of the group at the top stays pinned.
        /// </summary>
        internal static bool HasStickyGroupHeader(this SfListView listView)
        {
            return listView.IsStickyGroupHeader && listView.DataSource != null && listView.HasGroups;
        }

        /// <summary>
        /// Gets a value indicating whether the list runs horizontally from right to left.
        /// </summary>
        internal static bool HasHorizontalRTL(SfListView listView)
        {
            return listView.isRTL && listView.Orientation == Microsoft.Maui.Controls.ItemsLayoutOrientation.Horizontal;
        }

        /// <summary>
        /// Gets a value indicating whether the scroll offset runs against the visual direction and must be flipped.
        /// </summary>
        internal static bool CanFlipScrollOffsetOnRTL(SfListView listView, bool value)
        {
            return value && HasHorizontalRTL(listView);
        }

        /// <summary>
        /// Flips a scroll offset between the start and the end of the content.
        /// </summary>
        internal static double FlipOffset(SfListView listView, double offset)
        {
            var container = listView.VisualContainer;
            return Math.Max(0, container.TotalExtent - container.ScrollRows.ViewSize) - offset;
        }

        /// <summary>
        /// Removes a view from the container.
        /// </summary>
        internal static void RemoveChild(VisualContainer container, Microsoft.Maui.Controls.View child)
        {
            container?.Children.Remove(child);
        }
    }
}
