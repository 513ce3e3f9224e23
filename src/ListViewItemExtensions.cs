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
        /// Gets a point of a row in the coordinates of the screen.
        /// </summary>
        internal static Point GetRawPoints(ListViewItem item, Point touchPoint, object? platformView)
        {
            double x = touchPoint.X, y = touchPoint.Y;
            for (Element? element = item; element is VisualElement view; element = element.Parent)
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
        /// Wires the platform's native events of a row; the stand-in host delivers input through the listeners, so there is nothing to wire.
        /// </summary>
        internal static void WireEvents(this ListViewItem item)
        {
        }
    }
}
