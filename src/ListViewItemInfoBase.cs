using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents one displayed row of the <see cref="SfListView"/>: its kind, its data item, its index and the view that shows it.
    /// </summary>
    public abstract class ListViewItemInfoBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewItemInfoBase"/> class.
        /// </summary>
        protected ListViewItemInfoBase(SfListView listView, ItemType itemType, object dataItem)
        {
            this.ListView = listView;
            this.ItemType = itemType;
            this.DataItem = dataItem;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list view that shows the row.
        /// </summary>
        public SfListView ListView { get; }

        /// <summary>
        /// Gets the view that shows the row while it is in view.
        /// </summary>
        public ListViewItem? Element { get; internal set; }

        /// <summary>
        /// Gets the data item of the row.
        /// </summary>
        public object DataItem { get; internal set; }

        /// <summary>
        /// Gets the kind of the row.
        /// </summary>
        internal ItemType ItemType { get; }

        /// <summary>
        /// Gets the index of the row among all rows.
        /// </summary>
        internal int ItemIndex { get; set; }

        /// <summary>
        /// Gets or sets the offset by which the row is swiped.
        /// </summary>
        internal double SwipeOffset { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the row is swiped.
        /// </summary>
        internal bool IsInSwipe { get; set; }

        /// <summary>
        /// Gets or sets the position at which the touch that swipes the row began; -1 while no touch is pressed.
        /// </summary>
        internal double InitialPosition { get; set; } = -1;

        /// <summary>
        /// Gets a value indicating whether the row's view has been measured and arranged.
        /// </summary>
        internal bool IsEnsured { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the offset by which the row is swiped, kept within the row's extent.
        /// </summary>
        internal void SetSwipeOffset(double offset)
        {
            double extent = this.Element == null ? Math.Abs(offset) : this.ListView.Orientation == Microsoft.Maui.Controls.ItemsLayoutOrientation.Vertical ? this.Element.Width : this.Element.Height;
            this.SwipeOffset = Math.Clamp(offset, -extent, extent);
        }

        /// <summary>
        /// Passes a gesture on the row to the list view.
        /// </summary>
        internal void HandleTouchInteraction(TouchGesture gesture, Point point)
        {
            this.ListView.HandleTouchInteraction(this, gesture, point);
        }

        #endregion
    }
}
