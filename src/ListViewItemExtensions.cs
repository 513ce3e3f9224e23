using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.GridCommon.ScrollAxis;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides the coordinate, clip and input helpers of <see cref="ListViewItem"/>.
    /// </summary>
    internal static class ListViewItemExtensions
    {
        /// <summary>
        /// Gets a point in the coordinates of the screen from a point of the view whose platform view is given, found in the row's list view.
        /// </summary>
        internal static Point GetRawPoints(ListViewItem item, Point touchPoint, object? platformView)
        {
            double x = touchPoint.X, y = touchPoint.Y;
            var touched = item.ListViewItemInfo?.ListView.GetVisualTreeDescendants().OfType<VisualElement>().FirstOrDefault(view => view.Handler?.PlatformView == platformView);
            for (Element? element = touched ?? item; element is VisualElement view; element = element.Parent)
            {
                x += view.X;
                y += view.Y;
                if (view is ScrollView scrollView)
                {
                    x -= scrollView.ScrollX;
                    y -= scrollView.ScrollY;
                }
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Clips a swipe view to the part of its row's line that pinned rows leave uncovered.
        /// </summary>
        internal static void ApplySwipeViewClip(this ListViewItem item, bool isVertical, VisibleLineInfo? line, bool hasStickyGroupHeader, SwipeView swipeView)
        {
            if (line == null || !line.IsClipped)
            {
                swipeView.ClipRect = Rect.Zero;
                return;
            }

            var bounds = swipeView.Bounds;
            double size = line.ClippedCorner - line.ClippedOrigin;
            swipeView.ClipRect = isVertical ? new Rect(0, line.ClippedOrigin - bounds.Y, bounds.Width, size) : new Rect(line.ClippedOrigin - bounds.X, 0, size, bounds.Height);
        }

        /// <summary>
        /// Clips a row's view to its clip rectangle; an empty one removes the clip.
        /// </summary>
        internal static void ApplyPlatformViewClip(this ListViewItem item)
        {
            item.Clip = item.ClipRect == Rect.Zero ? null : new RectangleGeometry(item.ClipRect);
        }

        /// <summary>
        /// Clips a row's view on the platforms that clip through the view itself.
        /// </summary>
        internal static void ApplyClip(this ListViewItem item, VisibleLineInfo? line, double swipeOffset, bool isVertical, bool hasStickyGroupHeader, bool canClipItem, bool isSwipeView, double clipOffset)
        {
            item.ApplyPlatformViewClip();
        }

        /// <summary>
        /// Passes a mouse action on a row to the drag and drop controller.
        /// </summary>
        internal static void ProcessDragDrop(this ListViewItem item, PointerActions action)
        {
            var controller = item.ListViewItemInfo?.ListView.DragDropController;
            if (controller == null)
            {
                return;
            }

            if (action == PointerActions.Pressed)
            {
                controller.PressPoint = item.RawPoints;
            }
            else if (action == PointerActions.Moved && controller.PressPoint is Point pressPoint)
            {
                controller.HandleTouchInteractions(item.ListViewItemInfo, GestureStatus.Running, new Point(item.RawPoints.X - pressPoint.X, item.RawPoints.Y - pressPoint.Y), item.RawPoints);
            }
            else if (action == PointerActions.Released || action == PointerActions.Cancelled)
            {
                controller.PressPoint = null;
                controller.HandleTouchInteractions(null, GestureStatus.Completed, Point.Zero, Point.Zero);
            }
        }

        /// <summary>
        /// Draws the border of a group header row inside its margin, when ShowGroupHeaderBorder is on.
        /// </summary>
        internal static void RenderGroupHeaderBorder(this ListViewItem item, ICanvas canvas, RectF dirtyRect, SfListView listView)
        {
            var thickness = listView.GroupHeaderBorderThickness;
            if (!listView.ShowGroupHeaderBorder || thickness.IsEmpty)
            {
                return;
            }

            var margin = listView.GroupHeaderBorderPadding;
            var radius = listView.GroupHeaderBorderRadius;
            var rect = new RectF(dirtyRect.X + (float)(margin.Left + (thickness.Left / 2)), dirtyRect.Y + (float)(margin.Top + (thickness.Top / 2)), dirtyRect.Width - (float)(margin.HorizontalThickness + (thickness.HorizontalThickness / 2)), dirtyRect.Height - (float)(margin.VerticalThickness + (thickness.VerticalThickness / 2)));
            canvas.Antialias = true;
            canvas.StrokeColor = listView.GroupHeaderBorderColor;
            canvas.StrokeSize = (float)thickness.Top;
            if (radius != 0)
            {
                canvas.DrawRoundedRectangle(rect, radius.TopLeft, radius.TopRight, radius.BottomLeft, radius.BottomRight);
            }
            else
            {
                canvas.DrawRectangle(rect);
            }
        }

        /// <summary>
        /// Wires the platform's native events of a row; the stand-in host delivers input through the listeners, so there is nothing to wire.
        /// </summary>
        internal static void WireEvents(this ListViewItem item)
        {
        }
    }
}
