using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Controls the reordering of the items of the <see cref="SfListView"/> by drag and drop.
    /// </summary>
    public class DragDropController
    {
        #region Fields

        /// <summary>
        /// The view that follows the pointer.
        /// </summary>
        private DragItemView? dragItemView;

        /// <summary>
        /// The content that the dragged row lends to the drag view, when no drag template is set.
        /// </summary>
        private View? lentContent;

        /// <summary>
        /// The point at which the drag started, and the last point, on the screen.
        /// </summary>
        private Point startPoint, lastPoint;

        /// <summary>
        /// The bounds of the dragged row and the scroll offset when the drag started.
        /// </summary>
        private Rect startBounds;

        /// <summary>
        /// The scroll offset when the drag started.
        /// </summary>
        private double startScrollOffset;

        /// <summary>
        /// The indexes of the dragged item before the drag and where it would be dropped.
        /// </summary>
        private int oldIndex, newIndex;

        /// <summary>
        /// Whether an ItemDragging handler cancelled the drag of the touch that is still down.
        /// </summary>
        private bool isCancelled;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the list view whose items are dragged.
        /// </summary>
        public SfListView? ListView { get; set; }

        /// <summary>
        /// Gets a value indicating whether an item is being dragged.
        /// </summary>
        internal bool IsInDragging { get; private set; }

        /// <summary>
        /// Gets the row that is dragged.
        /// </summary>
        internal ListViewItemInfoBase? DragItemInfo { get; private set; }

        /// <summary>
        /// Gets or sets the point at which the mouse was pressed on a row, or null while it is up.
        /// </summary>
        internal Point? PressPoint { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Handles a touch that starts, moves or ends a drag. A move with the mode OnTap starts one once it travels along the list more than across it.
        /// </summary>
        internal void HandleTouchInteractions(ListViewItemInfoBase? itemInfo, GestureStatus status, Point offset, Point rawPoint)
        {
            var listView = this.ListView;
            if (listView == null)
            {
                return;
            }

            if (status == GestureStatus.Started)
            {
                this.StartDrag(itemInfo, rawPoint);
            }
            else if (status == GestureStatus.Running)
            {
                bool isVertical = listView.Orientation == ItemsLayoutOrientation.Vertical;
                double along = Math.Abs(isVertical ? offset.Y : offset.X), across = Math.Abs(isVertical ? offset.X : offset.Y);
                if (!this.IsInDragging && !this.isCancelled && itemInfo != null && (listView.DragStartMode & DragStartMode.OnTap) == DragStartMode.OnTap && along >= 7 && along > across && !listView.SwipeController.IsInSwiping)
                {
                    this.StartDrag(itemInfo, new Point(rawPoint.X - offset.X, rawPoint.Y - offset.Y));
                }

                if (this.IsInDragging)
                {
                    this.lastPoint = rawPoint;
                    this.LayoutDragItem();
                    if (this.RaiseItemDragging(DragAction.Dragging))
                    {
                        var bounds = this.dragItemView!.Bounds;
                        listView.AutoScroller.PerformAutoScroll(isVertical ? bounds.Top : bounds.Left, isVertical ? bounds.Bottom : bounds.Right);
                    }
                }
            }
            else
            {
                if (this.IsInDragging)
                {
                    this.Drop();
                }

                this.isCancelled = false;
            }
        }

        /// <summary>
        /// Puts the dragged row back in its place once the drag is over; while it goes on, places the drag view at the pointer again.
        /// </summary>
        internal void ResetListViewItem()
        {
            if (this.IsInDragging)
            {
                this.LayoutDragItem();
                return;
            }

            var row = this.DragItemInfo?.Element;
            if (this.dragItemView != null)
            {
                this.dragItemView.Content = null;
                Helpers.SfListViewHelper.RemoveChild(this.ListView!.VisualContainer, this.dragItemView);
                this.dragItemView = null;
                this.ListView.DragItemPopupView = null!;
            }

            if (row != null)
            {
                row.IsInDragging = false;
                if (this.lentContent != null)
                {
                    row.AddChild(this.lentContent);
                }
            }

            this.lentContent = null;
            this.DragItemInfo = null;
        }

        /// <summary>
        /// Starts dragging an item row, unless an ItemDragging handler cancels it.
        /// </summary>
        private void StartDrag(ListViewItemInfoBase? itemInfo, Point rawPoint)
        {
            var listView = this.ListView!;
            var row = itemInfo?.Element;
            if (this.IsInDragging || row == null || itemInfo!.ItemType != ItemType.Item)
            {
                return;
            }

            this.DragItemInfo = itemInfo;
            this.oldIndex = this.newIndex = listView.DataSource.DisplayItems.IndexOf(itemInfo.DataItem);
            if (!this.RaiseItemDragging(DragAction.Start))
            {
                this.DragItemInfo = null;
                return;
            }

            this.IsInDragging = true;
            row.IsInDragging = true;
            this.startPoint = this.lastPoint = rawPoint;
            this.startBounds = row.Bounds;
            this.startScrollOffset = listView.VisualContainer.ScrollOffset;
            this.dragItemView = new DragItemView { ListViewItem = row, BindingContext = itemInfo.DataItem };
            if (listView.DragItemTemplate != null)
            {
                this.dragItemView.AddChild((View)listView.DragItemTemplate.CreateContent());
            }
            else
            {
                this.lentContent = row.Content;
                row.Content = null;
                this.dragItemView.AddChild(this.lentContent!);
            }

            listView.DragItemPopupView = this.dragItemView;
            listView.VisualContainer.AddChild(this.dragItemView);
            this.LayoutDragItem();
        }

        /// <summary>
        /// Places the drag view where the pointer has taken the row, and works out where the item would be dropped.
        /// </summary>
        private void LayoutDragItem()
        {
            var listView = this.ListView!;
            var container = listView.VisualContainer;
            bool isVertical = listView.Orientation == ItemsLayoutOrientation.Vertical;
            double moved = (isVertical ? this.lastPoint.Y - this.startPoint.Y : this.lastPoint.X - this.startPoint.X) + container.ScrollOffset - this.startScrollOffset;
            var bounds = isVertical ? this.startBounds.Offset(0, moved) : this.startBounds.Offset(moved, 0);
            ((IView)this.dragItemView!).Measure(bounds.Width, bounds.Height);
            ((IView)this.dragItemView).Arrange(bounds);
            double center = isVertical ? bounds.Center.Y : bounds.Center.X;
            int lineIndex = container.ScrollRows.GetLineIndexAt(Math.Clamp(center, 0, Math.Max(0, container.TotalExtent - 1)));
            var target = listView.ItemsLayout.Lines.ElementAtOrDefault(lineIndex)?.FirstOrDefault(row => row.ItemType == ItemType.Item);
            if (target != null)
            {
                this.newIndex = listView.DataSource.DisplayItems.IndexOf(target.DataItem);
            }
        }

        /// <summary>
        /// Ends the drag: unless an ItemDragging handler cancels it, the item moves in the items source to where it was dropped.
        /// </summary>
        private void Drop()
        {
            var listView = this.ListView!;
            var item = this.DragItemInfo!.DataItem;
            if (!this.RaiseItemDragging(DragAction.Drop))
            {
                return;
            }

            var target = listView.DataSource.DisplayItems[this.newIndex];
            this.IsInDragging = false;
            listView.AutoScroller.StopAutoScrolling();
            this.ResetListViewItem();
            if (listView.ItemsSource is IList source && this.newIndex != this.oldIndex)
            {
                int targetIndex = source.IndexOf(target);
                source.RemoveAt(source.IndexOf(item));
                source.Insert(targetIndex, item);
                if (source is not INotifyCollectionChanged)
                {
                    listView.DataSource.RefreshFilter();
                }
            }
        }

        /// <summary>
        /// Raises the ItemDragging event; a handler that cancels it stops the drag and puts the row back.
        /// </summary>
        private bool RaiseItemDragging(DragAction action)
        {
            var args = new ItemDraggingEventArgs { Action = action, DataItem = this.DragItemInfo!.DataItem, OldIndex = this.oldIndex, NewIndex = this.newIndex };
            this.ListView!.RaiseItemDragging(args);
            this.isCancelled |= args.Cancel;
            if (args.Cancel && this.IsInDragging)
            {
                this.IsInDragging = false;
                this.ListView.AutoScroller.StopAutoScrolling();
                this.ResetListViewItem();
            }

            return !args.Cancel;
        }

        #endregion
    }
}
