using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.GridCommon.ScrollAxis;
using Syncfusion.Maui.ListView.Helpers;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents the layout that places the rows of the <see cref="SfListView"/> on lines along its scrolling direction.
    /// </summary>
    public abstract class ListViewLayout
    {
        #region Fields

        /// <summary>
        /// The line on which each row stands.
        /// </summary>
        private readonly Dictionary<ListViewItemInfoBase, int> lineOfRow = new();

        /// <summary>
        /// The measured size of the content of each item row, when the rows fit their content.
        /// </summary>
        private readonly Dictionary<ListViewItemInfoBase, double> measuredSizes = new();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the list view that the layout serves.
        /// </summary>
        internal SfListView? ListView { get; set; }

        /// <summary>
        /// Gets the displayed rows, in order.
        /// </summary>
        internal List<ListViewItemInfoBase> Items { get; } = new();

        /// <summary>
        /// Gets the rows of each line, in order.
        /// </summary>
        internal List<List<ListViewItemInfoBase>> Lines { get; } = new();

        /// <summary>
        /// Gets or sets a value indicating whether rows move without animation.
        /// </summary>
        internal bool DisableAnimaion { get; set; }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Builds the rows from the header, the display items of the data source, the load more row, the empty view and the footer, and puts them on lines.
        /// </summary>
        internal void RefreshItems()
        {
            this.Items.Clear();
            var listView = this.ListView!;
            listView.HeaderItem = listView.HeaderTemplate != null ? this.AddItem(ItemType.Header, null) : null!;
            bool hasLoadMore = listView.LoadMoreOption == LoadMoreOption.Manual || (listView.LoadMoreOption != LoadMoreOption.None && listView.IsLazyLoading);
            if (hasLoadMore && listView.LoadMorePosition != LoadMorePosition.BelowItem)
            {
                this.AddItem(ItemType.LoadMore, listView.LoadMoreData);
            }

            var displayItems = listView.DataSource?.DisplayItems;
            if (displayItems != null)
            {
                foreach (var item in displayItems)
                {
                    this.AddItem(item is Syncfusion.Maui.DataSource.Group ? ItemType.GroupHeader : ItemType.Item, item);
                }
            }

            bool isEmpty = displayItems == null || displayItems.Count == 0;
            listView.EmptyViewItem = isEmpty && (listView.EmptyView != null || listView.EmptyViewTemplate != null) ? this.AddItem(ItemType.EmptyView, listView.EmptyView) : null!;
            if (hasLoadMore && listView.LoadMorePosition == LoadMorePosition.BelowItem)
            {
                this.AddItem(ItemType.LoadMore, listView.LoadMoreData);
            }

            listView.FooterItem = listView.FooterTemplate != null ? this.AddItem(ItemType.Footer, null) : null!;
            this.Lines.Clear();
            this.lineOfRow.Clear();
            this.measuredSizes.Clear();
            this.BuildLines();
            for (int index = 0; index < this.Lines.Count; index++)
            {
                foreach (var row in this.Lines[index])
                {
                    this.lineOfRow[row] = index;
                }
            }
        }

        /// <summary>
        /// Gets the index of the line on which a row stands.
        /// </summary>
        internal int GetLineIndex(ListViewItemInfoBase itemInfo)
        {
            return this.lineOfRow.TryGetValue(itemInfo, out int index) ? index : -1;
        }

        /// <summary>
        /// Gets the size of each line along the scrolling direction.
        /// </summary>
        internal IList<double> GetLineSizes(double viewSize)
        {
            var sizes = new double[this.Lines.Count];
            for (int index = 0; index < sizes.Length; index++)
            {
                foreach (var row in this.Lines[index])
                {
                    sizes[index] = Math.Max(sizes[index], this.GetRowSize(row, viewSize));
                }
            }

            return sizes;
        }

        /// <summary>
        /// Gets the bounds of a row on its line, in the coordinates of the scrolled content.
        /// </summary>
        internal virtual Rect GetRowBounds(ListViewItemInfoBase itemInfo, VisibleLineInfo line, double crossSize)
        {
            var spacing = itemInfo.ItemType == ItemType.Item ? this.ListView!.ItemSpacing : Thickness.Zero;
            return this.ListView!.Orientation == ItemsLayoutOrientation.Vertical
                ? new Rect(spacing.Left, line.Origin + spacing.Top, Math.Max(0, crossSize - spacing.HorizontalThickness), Math.Max(0, line.Size - spacing.VerticalThickness))
                : new Rect(line.Origin + spacing.Left, spacing.Top, Math.Max(0, line.Size - spacing.HorizontalThickness), Math.Max(0, crossSize - spacing.VerticalThickness));
        }

        /// <summary>
        /// Gets the load more row.
        /// </summary>
        internal ListViewItemInfoBase GetLoadMoreItem()
        {
            return this.Items.FirstOrDefault(item => item.ItemType == ItemType.LoadMore)!;
        }

        /// <summary>
        /// Gets the number of rows that stand ahead of the display items: the header, pinned or not, and a load more row above them.
        /// </summary>
        internal int GetRowCountAheadOfItems()
        {
            return this.Items.TakeWhile(item => item.ItemType == ItemType.Header || item.ItemType == ItemType.LoadMore).Count();
        }

        /// <summary>
        /// Gets the row of a data item.
        /// </summary>
        internal ListViewItemInfoBase GetItemInfo(object dataItem)
        {
            return this.Items.FirstOrDefault(item => item.ItemType == ItemType.Item && Equals(item.DataItem, dataItem))!;
        }

        /// <summary>
        /// Gets the view of the row that is swiped.
        /// </summary>
        internal ListViewItem? GetSwipedItem()
        {
            return this.Items.FirstOrDefault(item => item.Element != null && (item.IsInSwipe || item.SwipeOffset != 0))?.Element;
        }

        /// <summary>
        /// Moves the view of a row by its swipe offset from its place on its line: animated when a swipe resets or ends.
        /// </summary>
        internal void LayoutSwipedItem(ListViewItem item, bool canAnimateReset, bool isSwipeEnded)
        {
            this.ListView?.VisualContainer?.LayoutSwipedItem(item, canAnimateReset, isSwipeEnded);
        }

        /// <summary>
        /// Gets the line with the given index while it is in view.
        /// </summary>
        internal VisibleLineInfo? GetVisibleLineInfo(int index)
        {
            return this.ListView?.VisualContainer?.ScrollRows.GetVisibleLineAtLineIndex(index);
        }

        /// <summary>
        /// Marks a row whose content changed size, so that the next layout pass sizes its line anew.
        /// </summary>
        internal void MarkDirty(ListViewItemInfoBase itemInfo)
        {
            itemInfo.IsEnsured = false;
            this.measuredSizes.Remove(itemInfo);
        }

        /// <summary>
        /// Measures the content of the item rows in view that have no measured size yet, at the cross size of their place on the line, when the rows fit their content; tells whether a size changed.
        /// </summary>
        internal bool UpdateMeasuredSizes(IEnumerable<ListViewItemInfoBase> rows, double crossSize)
        {
            var listView = this.ListView!;
            bool isChanged = false;
            if (listView.AutoFitMode == AutoFitMode.None)
            {
                return false;
            }

            bool isVertical = listView.Orientation == ItemsLayoutOrientation.Vertical;
            foreach (var row in rows.Where(row => row.ItemType == ItemType.Item && row.Element != null && !this.measuredSizes.ContainsKey(row)))
            {
                var bounds = this.GetRowBounds(row, new VisibleLineInfo(), crossSize);
                var size = isVertical ? ((IView)row.Element!).Measure(bounds.Width, double.PositiveInfinity).Height
                    : ((IView)row.Element!).Measure(double.PositiveInfinity, bounds.Height).Width;
                this.measuredSizes[row] = size;
                isChanged = true;
            }

            return isChanged;
        }

        /// <summary>
        /// Scrolls the row with the given index to the given position of the view.
        /// </summary>
        internal void ScrollToRowIndex(int rowIndex, ScrollToPosition position, bool canAnimate, bool isProgrammatic)
        {
            var container = this.ListView?.VisualContainer;
            if (container == null || rowIndex < 0 || rowIndex >= this.Items.Count)
            {
                return;
            }

            var axis = container.ScrollRows;
            int lineIndex = this.GetLineIndex(this.Items[rowIndex]);
            double origin = axis.GetLineOrigin(lineIndex), size = axis.GetLineSize(lineIndex);
            double start = axis.HeaderExtent, end = axis.ViewSize - axis.FooterExtent;
            double offset = container.ScrollOffset;
            if (position == ScrollToPosition.Start || (position == ScrollToPosition.MakeVisible && origin - offset < start))
            {
                offset = origin - start;
            }
            else if (position == ScrollToPosition.Center)
            {
                offset = origin + (size - (end - start)) / 2 - start;
            }
            else if (position == ScrollToPosition.End || (position == ScrollToPosition.MakeVisible && origin + size - offset > end))
            {
                offset = origin + size - end;
            }

            container.ScrollOwner.ScrollPosition = Math.Clamp(offset, 0, Math.Max(0, axis.TotalExtent - axis.ViewSize));
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Puts the rows on lines.
        /// </summary>
        internal abstract void BuildLines();

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds a row of the given kind.
        /// </summary>
        private ListViewItemInfoBase AddItem(ItemType itemType, object? dataItem)
        {
            var itemInfo = new ListViewItemInfo(this.ListView!, itemType, dataItem!) { ItemIndex = this.Items.Count };
            this.Items.Add(itemInfo);
            return itemInfo;
        }

        /// <summary>
        /// Gets the size of a row along the scrolling direction.
        /// </summary>
        private double GetRowSize(ListViewItemInfoBase itemInfo, double viewSize)
        {
            var listView = this.ListView!;
            var args = new QueryItemSizeEventArgs { ItemIndex = itemInfo.ItemIndex, DataItem = itemInfo.DataItem, ItemSize = this.GetDefaultRowSize(itemInfo, viewSize) };
            listView.RaiseQueryItemSize(args);
            return args.Handled ? args.ItemSize : this.GetDefaultRowSize(itemInfo, viewSize);
        }

        /// <summary>
        /// Gets the size of a row along the scrolling direction that its kind, the sizes and the measured content give.
        /// </summary>
        private double GetDefaultRowSize(ListViewItemInfoBase itemInfo, double viewSize)
        {
            var listView = this.ListView!;
            var spacing = listView.ItemSpacing;
            switch (itemInfo.ItemType)
            {
                case ItemType.Header:
                    return listView.HeaderSize;
                case ItemType.Footer:
                    return listView.FooterSize;
                case ItemType.GroupHeader:
                    return listView.GroupHeaderSize;
                case ItemType.EmptyView:
                    return Math.Max(0, viewSize - (listView.HeaderItem != null ? listView.HeaderSize : 0) - (listView.FooterItem != null ? listView.FooterSize : 0));
                case ItemType.LoadMore:
                    return listView.ItemSize;
                default:
                    double size = this.measuredSizes.TryGetValue(itemInfo, out double measured) ? measured : listView.ItemSize;
                    return size + (listView.Orientation == ItemsLayoutOrientation.Vertical ? spacing.VerticalThickness : spacing.HorizontalThickness);
            }
        }

        #endregion
    }
}
