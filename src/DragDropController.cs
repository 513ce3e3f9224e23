using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Controls the reordering of the items of the <see cref="SfListView"/> by drag and drop.
    /// </summary>
    public class DragDropController
    {
        #region Properties

        /// <summary>
        /// Gets or sets the list view whose items are dragged.
        /// </summary>
        public SfListView? ListView { get; set; }

        /// <summary>
        /// Gets a value indicating whether an item is being dragged.
        /// </summary>
        internal bool IsInDragging { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Handles a touch that starts, moves or ends a drag.
        /// </summary>
        internal void HandleTouchInteractions(ListViewItemInfoBase? itemInfo, GestureStatus status, Point offset, Point rawPoint)
        {
        }

        /// <summary>
        /// Puts the dragged row back in its place.
        /// </summary>
        internal void ResetListViewItem()
        {
        }

        #endregion
    }
}
