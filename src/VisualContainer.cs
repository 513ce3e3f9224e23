using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.GridCommon.ScrollAxis;
using Syncfusion.Maui.ListView.Helpers;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents the scrolled content of the <see cref="SfListView"/>: it holds the views of the rows in view and places them on their lines.
    /// </summary>
    internal class VisualContainer : SfView
    {
        #region Fields

        /// <summary>
        /// The rows that have a view.
        /// </summary>
        private readonly List<ListViewItemInfoBase> realizedRows = new();

        /// <summary>
        /// The size of the content across the scrolling direction.
        /// </summary>
        private double crossSize;

        /// <summary>
        /// Whether the next build of the rows drops their views.
        /// </summary>
        private bool isFullRefresh;

        /// <summary>
        /// Whether more items were asked for since the end of the items came into view.
        /// </summary>
        private bool isLoadMoreRequested;

        /// <summary>
        /// The data item of the first row in view, and its offset from the top of the view, to keep there when the rows are built anew.
        /// </summary>
        private (object Item, double Offset)? scrollAnchor;

        /// <summary>
        /// The header of the group at the top of the view, pinned there while its group scrolls under it.
        /// </summary>
        private ListViewItemInfoBase? stickyGroupHeader;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualContainer"/> class.
        /// </summary>
        internal VisualContainer(SfListView listView, ListViewScrollView scrollOwner)
        {
            this.ListView = listView;
            this.ScrollOwner = scrollOwner;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list view that the container serves.
        /// </summary>
        internal SfListView ListView { get; }

        /// <summary>
        /// Gets the scroll view that scrolls the container.
        /// </summary>
        internal ListViewScrollView ScrollOwner { get; }

        /// <summary>
        /// Gets the scroll axis over the lines of the rows.
        /// </summary>
        internal ScrollAxisBase ScrollRows { get; } = new ScrollAxisBase();

        /// <summary>
        /// Gets the scroll offset.
        /// </summary>
        internal double ScrollOffset => this.ScrollRows.ScrollOffset;

        /// <summary>
        /// Gets the extent of all lines.
        /// </summary>
        internal double TotalExtent => this.ScrollRows.TotalExtent;

        /// <summary>
        /// Gets a value indicating whether the rows follow one another from top to bottom.
        /// </summary>
        private bool IsVertical => this.ListView.Orientation == ItemsLayoutOrientation.Vertical;

        #endregion

        #region Internal Methods

        /// <summary>
        /// Adds a view on top of the rows.
        /// </summary>
        internal void AddChild(View child)
        {
            this.Children.Add(child);
        }

        /// <summary>
        /// Asks for a layout pass that builds the rows anew; a full refresh gives them new views.
        /// </summary>
        internal void InvalidateRows(bool isFullRefresh = false)
        {
            this.isFullRefresh |= isFullRefresh;
            this.ListView.IsRefreshLayoutCalled = true;
            foreach (var row in this.realizedRows)
            {
                row.Element?.InvalidateDrawable();
            }

            this.InvalidateMeasure();
        }

        /// <summary>
        /// Lays the rows out again at once, without building them anew.
        /// </summary>
        internal void InvalidateForceLayout(bool value)
        {
            this.LayoutRows();
        }

        /// <summary>
        /// Updates the extent after a change of the rows that the layout adds around the items.
        /// </summary>
        internal void UpdateExtentForGroupControl()
        {
            this.InvalidateRows();
        }

        /// <summary>
        /// Pins the header at the start of the view.
        /// </summary>
        internal void ArrangeStickyHeader()
        {
            this.LayoutRows();
        }

        /// <summary>
        /// Pins the footer at the given position.
        /// </summary>
        internal void ArrangeStickyFooter(ListViewFooterPosition position)
        {
            this.LayoutRows();
        }

        /// <summary>
        /// Pins the header of the group at the start of the view.
        /// </summary>
        internal void UpdateStickyGroupHeader()
        {
            this.LayoutRows();
        }

        /// <summary>
        /// Puts the pinned rows back on their own lines.
        /// </summary>
        internal void UpdateRelativePosition()
        {
            this.LayoutRows();
        }

        /// <summary>
        /// Notes the first data row in view and where it stands, so that the next build of the rows keeps it there.
        /// </summary>
        internal void KeepFirstVisibleRow()
        {
            var layout = this.ListView.ItemsLayout;
            var first = this.ScrollRows.GetVisibleLines().Where(line => line.Region == ScrollAxisRegion.Body && line.LineIndex < layout.Lines.Count)
                .SelectMany(line => layout.Lines[line.LineIndex]).FirstOrDefault(row => row.ItemType == ItemType.Item);
            if (first != null)
            {
                this.scrollAnchor = (first.DataItem, this.ScrollRows.GetLineOrigin(layout.GetLineIndex(first)) - this.ScrollOffset);
            }
        }

        /// <summary>
        /// Realizes the rows that scrolled into view and places them.
        /// </summary>
        internal void OnScrollChanged()
        {
            this.scrollAnchor = null;
            this.LayoutRows();
            if (this.ListView.DragDropController?.IsInDragging == true)
            {
                this.ListView.DragDropController.ResetListViewItem();
            }
        }

        /// <summary>
        /// Places the view of a row on its line, moved by its swipe offset. When a swipe ends the row is left swiped, and
        /// when a reset ends nothing is swiped any more, once the row has moved there.
        /// </summary>
        internal void LayoutSwipedItem(ListViewItem item, bool canAnimateReset, bool isSwipeEnded)
        {
            var itemInfo = item.ListViewItemInfo;
            if (itemInfo == null || !this.TryGetRowBounds(itemInfo, out Rect bounds))
            {
                return;
            }

            var swipeController = this.ListView.SwipeController;
            bounds = this.IsVertical ? bounds.Offset(itemInfo.SwipeOffset, 0) : bounds.Offset(0, itemInfo.SwipeOffset);
            void OnFinished()
            {
                if (isSwipeEnded || canAnimateReset)
                {
                    swipeController.HasSwipedItem = isSwipeEnded;
                    swipeController.IsInSwiping = false;
                }
            }

            if ((canAnimateReset || isSwipeEnded) && !this.ListView.ItemsLayout.DisableAnimaion)
            {
                var start = item.Bounds;
                new Animation(d => item.Arrange(new Rect(start.X + ((bounds.X - start.X) * d), start.Y + ((bounds.Y - start.Y) * d), bounds.Width, bounds.Height)), 0, 1, Easing.CubicInOut)
                    .Commit(item, "Animation", 16, 250, finished: (value, cancelled) => OnFinished());
            }
            else
            {
                item.Arrange(bounds);
                OnFinished();
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Builds the rows when asked to, sizes the lines, realizes the rows in view and measures them; returns the extent of the content.
        /// </summary>
        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            var layout = this.ListView.ItemsLayout;
            if (layout == null)
            {
                return Size.Zero;
            }

            if (this.ListView.IsRefreshLayoutCalled)
            {
                this.RebuildRows();
            }

            this.ListView.UpdateItemPaddings();
            this.crossSize = this.IsVertical ? widthConstraint : heightConstraint;
            double viewSize = this.IsVertical ? heightConstraint : widthConstraint;
            // Rows that fit their content are sized once they are in view and measured, which moves the rows after them.
            int passes = 0;
            do
            {
                this.ScrollRows.SetLineSizes(layout.GetLineSizes(double.IsInfinity(viewSize) ? 0 : viewSize));
                this.ScrollRows.ViewSize = double.IsInfinity(viewSize) ? this.TotalExtent : viewSize;
                this.ApplyScrollAnchor();
                this.UpdateRows();
            }
            while (passes++ < 3 && layout.UpdateMeasuredSizes(this.realizedRows, this.crossSize));

            if (double.IsInfinity(this.crossSize))
            {
                this.crossSize = this.realizedRows.Select(row => this.IsVertical ? row.Element!.DesiredSize.Width : row.Element!.DesiredSize.Height).DefaultIfEmpty(0).Max();
            }

            double extent = Math.Max(this.TotalExtent, this.ScrollRows.ViewSize);
            return this.IsVertical ? new Size(this.crossSize, extent) : new Size(extent, this.crossSize);
        }

        /// <summary>
        /// Places the views of the rows on their lines.
        /// </summary>
        protected override Size ArrangeContent(Rect bounds)
        {
            this.ArrangeRows();
            if (!this.ListView.IsViewLoaded && this.ListView.IsVisible)
            {
                this.ListView.IsViewLoaded = true;
                this.ListView.RaiseLoaded();
            }

            return bounds.Size;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the rows anew; views of rows that stay are kept, the others are recycled.
        /// </summary>
        private void RebuildRows()
        {
            this.ListView.IsRefreshLayoutCalled = false;
            this.isLoadMoreRequested = false;
            var layout = this.ListView.ItemsLayout;
            var oldRows = this.realizedRows.ToList();
            this.realizedRows.Clear();
            layout.RefreshItems();
            var newRows = layout.Items.ToLookup(item => (item.ItemType, item.DataItem));
            foreach (var oldRow in oldRows)
            {
                var element = oldRow.Element!;
                var newRow = newRows[(oldRow.ItemType, oldRow.DataItem)].FirstOrDefault(row => row.Element == null);
                oldRow.Element = null;
                if (newRow != null && !this.isFullRefresh && this.ListView.ItemGenerator.CanReuse(element, newRow))
                {
                    newRow.Element = element;
                    newRow.SwipeOffset = oldRow.SwipeOffset;
                    newRow.IsInSwipe = oldRow.IsInSwipe;
                    this.ListView.ItemGenerator.Bind(element, newRow);
                    this.realizedRows.Add(newRow);
                }
                else
                {
                    this.Recycle(oldRow, element);
                }
            }

            if (this.isFullRefresh)
            {
                this.isFullRefresh = false;
                this.ListView.ItemGenerator.Clear();
            }
        }

        /// <summary>
        /// Realizes the rows on the lines in view, one line before and after them included, and recycles the others.
        /// </summary>
        private void UpdateRows()
        {
            var layout = this.ListView.ItemsLayout;
            this.ScrollRows.HeaderLineCount = this.ListView.IsStickyHeader && this.ListView.HeaderItem != null ? 1 : 0;
            this.ScrollRows.FooterLineCount = this.ListView.IsStickyFooter && this.ListView.FooterItem != null ? 1 : 0;
            double maximum = Math.Max(0, this.TotalExtent - this.ScrollRows.ViewSize);
            this.ScrollRows.ScrollOffset = Math.Clamp(this.ScrollOwner.ScrollPosition, 0, maximum);
            var lineIndexes = new HashSet<int>();
            var visibleLines = this.ScrollRows.GetVisibleLines();
            foreach (var line in visibleLines)
            {
                lineIndexes.Add(line.LineIndex);
                if (line.Region == ScrollAxisRegion.Body)
                {
                    lineIndexes.Add(line.LineIndex - 1);
                    lineIndexes.Add(line.LineIndex + 1);
                }
            }

            var wanted = lineIndexes.Where(index => index >= 0 && index < layout.Lines.Count).SelectMany(index => layout.Lines[index]).ToHashSet();
            var dragItemInfo = this.ListView.DragDropController?.DragItemInfo;
            if (dragItemInfo != null && dragItemInfo.ItemIndex < layout.Items.Count && layout.Items[dragItemInfo.ItemIndex] == dragItemInfo)
            {
                wanted.Add(dragItemInfo);
            }

            this.stickyGroupHeader = this.GetStickyGroupHeader();
            if (this.stickyGroupHeader != null)
            {
                wanted.Add(this.stickyGroupHeader);
            }

            foreach (var row in this.realizedRows.Where(row => !wanted.Contains(row)).ToList())
            {
                var element = row.Element!;
                row.Element = null;
                this.realizedRows.Remove(row);
                this.Recycle(row, element);
            }

            foreach (var row in wanted.Where(row => row.Element == null).OrderBy(row => row.ItemIndex))
            {
                var element = this.ListView.ItemGenerator.GetElement(row);
                row.Element = element;
                this.realizedRows.Add(row);
                if (element.Parent != this)
                {
                    this.Children.Add(element);
                }

                this.ListView.RaiseItemAppearing(row);
                element.OnItemAppearing();
            }

            // Pinned rows stay on top of the rows that scroll under them.
            var pinnedRows = visibleLines.Where(line => line.Region != ScrollAxisRegion.Body).SelectMany(line => layout.Lines[line.LineIndex]);
            foreach (var row in this.stickyGroupHeader != null ? pinnedRows.Prepend(this.stickyGroupHeader) : pinnedRows)
            {
                if (this.Children.IndexOf(row.Element!) != this.Children.Count - 1)
                {
                    this.Children.Remove(row.Element!);
                    this.Children.Add(row.Element!);
                }
            }

            foreach (var row in this.realizedRows)
            {
                if (this.TryGetRowBounds(row, out Rect bounds))
                {
                    ((IView)row.Element!).Measure(bounds.Width, bounds.Height);
                    row.IsEnsured = true;
                }
            }

            this.LoadMoreOnReachingTheEnd();
        }

        /// <summary>
        /// Asks for more items once each time the end of the items comes into view, when they load automatically: on scrolling only, with AutoOnScroll.
        /// </summary>
        private void LoadMoreOnReachingTheEnd()
        {
            var listView = this.ListView;
            bool isAtEnd = this.ScrollRows.ScrollOffset + this.ScrollRows.ViewSize >= this.TotalExtent - 0.5;
            if (!isAtEnd)
            {
                this.isLoadMoreRequested = false;
            }
            else if ((listView.LoadMoreOption == LoadMoreOption.Auto || (listView.LoadMoreOption == LoadMoreOption.AutoOnScroll && listView.CanAutoOnScroll)) && !listView.IsLazyLoading && !this.isLoadMoreRequested)
            {
                this.isLoadMoreRequested = true;
                SfListView.ExecuteCommand(listView.LoadMoreCommand, listView.LoadMoreCommandParameter);
            }
        }

        /// <summary>
        /// Recycles the view of a row that left the view.
        /// </summary>
        private void Recycle(ListViewItemInfoBase row, ListViewItem element)
        {
            this.Children.Remove(element);
            this.ListView.ItemGenerator.Recycle(element);
            this.ListView.RaiseItemDisappearing(row);
        }

        /// <summary>
        /// Places the views of the rows on their lines, moved by their swipe offsets.
        /// </summary>
        private void ArrangeRows()
        {
            foreach (var row in this.realizedRows)
            {
                if (this.TryGetRowBounds(row, out Rect bounds))
                {
                    bounds = this.IsVertical ? bounds.Offset(row.SwipeOffset, 0) : bounds.Offset(0, row.SwipeOffset);
                    ((IView)row.Element!).Arrange(bounds);
                    row.Element!.Opacity = this.ListView.EnableFadeOnScroll ? this.GetVisiblePart(bounds) : 1;
                }
            }
        }

        /// <summary>
        /// Realizes, measures and places the rows at the current scroll offset.
        /// </summary>
        private void LayoutRows()
        {
            if (this.ListView.ItemsLayout == null || this.ListView.IsRefreshLayoutCalled)
            {
                return;
            }

            this.UpdateRows();
            this.ArrangeRows();
        }

        /// <summary>
        /// Gets the bounds of a row in view; a sticky footer placed by default follows the last item when the items do not fill the view.
        /// </summary>
        private bool TryGetRowBounds(ListViewItemInfoBase row, out Rect bounds)
        {
            var layout = this.ListView.ItemsLayout;
            int lineIndex = layout.GetLineIndex(row);
            var line = lineIndex < 0 ? null : this.ScrollRows.GetVisibleLineAtLineIndex(lineIndex) ?? this.GetLine(lineIndex);
            if (line == null)
            {
                bounds = Rect.Zero;
                return false;
            }

            if (line.Region == ScrollAxisRegion.Footer && this.ListView.StickyFooterPosition == ListViewFooterPosition.Default)
            {
                line.Origin = Math.Min(line.Origin, this.ScrollRows.GetLineOrigin(lineIndex));
            }
            else if (row == this.stickyGroupHeader)
            {
                // The pinned group header is pushed up by the header of the next group as it arrives.
                double top = this.ScrollOffset + this.ScrollRows.HeaderExtent;
                var next = layout.Items.Skip(row.ItemIndex + 1).FirstOrDefault(item => item.ItemType == ItemType.GroupHeader);
                double end = next != null ? this.ScrollRows.GetLineOrigin(layout.GetLineIndex(next)) : double.MaxValue;
                line = new VisibleLineInfo { LineIndex = lineIndex, Origin = Math.Min(top, end - line.Size), Size = line.Size, Region = ScrollAxisRegion.Header };
                line.ClippedOrigin = line.Origin;
                line.ClippedCorner = line.Corner;
            }

            bounds = layout.GetRowBounds(row, line, this.crossSize);
            return true;
        }

        /// <summary>
        /// Gets the header of the group whose rows pass under the top of the view, when sticky group headers are on.
        /// </summary>
        private ListViewItemInfoBase? GetStickyGroupHeader()
        {
            var layout = this.ListView.ItemsLayout;
            if (!this.ListView.HasStickyGroupHeader() || layout.Lines.Count == 0)
            {
                return null;
            }

            double top = this.ScrollOffset + this.ScrollRows.HeaderExtent;
            for (int index = this.ScrollRows.GetLineIndexAt(top); index >= this.ScrollRows.HeaderLineCount; index--)
            {
                var row = layout.Lines[index][0];
                if (row.ItemType == ItemType.GroupHeader)
                {
                    return this.ScrollRows.GetLineOrigin(index) < top ? row : null;
                }
            }

            return null;
        }

        /// <summary>
        /// Scrolls so that the noted first row stands where it stood before the rows were built anew.
        /// </summary>
        private void ApplyScrollAnchor()
        {
            if (this.scrollAnchor is not (object item, double offset))
            {
                return;
            }

            this.scrollAnchor = null;
            var row = this.ListView.ItemsLayout.Items.FirstOrDefault(row => row.ItemType == ItemType.Item && Equals(row.DataItem, item));
            if (row != null)
            {
                double position = this.ScrollRows.GetLineOrigin(this.ListView.ItemsLayout.GetLineIndex(row)) - offset;
                this.ScrollOwner.ScrollPosition = Math.Clamp(position, 0, Math.Max(0, this.TotalExtent - this.ScrollRows.ViewSize));
            }
        }

        /// <summary>
        /// Gets the part of a row's extent that is in view, from 0 to 1.
        /// </summary>
        private double GetVisiblePart(Rect bounds)
        {
            double start = this.IsVertical ? bounds.Top : bounds.Left, size = this.IsVertical ? bounds.Height : bounds.Width;
            double visible = Math.Min(start + size, this.ScrollOffset + this.ScrollRows.ViewSize) - Math.Max(start, this.ScrollOffset);
            return size <= 0 ? 1 : Math.Clamp(visible / size, 0, 1);
        }

        /// <summary>
        /// Gets a line that is out of view, at its place in the content.
        /// </summary>
        private VisibleLineInfo? GetLine(int lineIndex)
        {
            if (lineIndex >= this.ScrollRows.LineCount)
            {
                return null;
            }

            double origin = this.ScrollRows.GetLineOrigin(lineIndex), size = this.ScrollRows.GetLineSize(lineIndex);
            return new VisibleLineInfo { LineIndex = lineIndex, Origin = origin, Size = size, ClippedOrigin = origin, ClippedCorner = origin + size, Region = ScrollAxisRegion.Body };
        }

        #endregion
    }
}
