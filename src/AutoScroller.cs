using System;
using System.Linq;
using Syncfusion.Maui.GridCommon.ScrollAxis;
using Syncfusion.Maui.GridCommon;
using Syncfusion.Maui.GridCommon.Utility;
using System.Drawing;
using Microsoft.Maui.Dispatching;
using Syncfusion.Maui.ListView.Helpers;
using Microsoft.Maui.Devices;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides automatic scrolling behavior for <see cref="SfListView"/> during drag-and-drop operations.
    /// </summary>
    /// <remarks>
    /// This class enables automatic scrolling of the <see cref="SfListView"/> when dragging items near the edges of the view.
    /// It monitors the drag position and triggers scrolling based on configurable margins and intervals.
    /// </remarks>
    public partial class AutoScroller
    {
        /// <summary>
        /// Defines the distance from the scroll edge, at which the autoscroller should start working.
        /// </summary>
        private double scrollMargin;

        /// <summary>
        /// To defines whether the item is auto scrolling to reach near the drag location.
        /// </summary>
        private bool isInAutoScrolling;

        /// <summary>
        /// Define whether the timer is started or not.
        /// </summary>
        private bool isTimerStarted;

        /// <summary>
        /// Gets or sets the time interval with which the item should continuously scroll towards the drag location.
        /// </summary>
        private TimeSpan interval;

        /// <summary>
        /// To define that whether autoscrolling should be done outside the ListView or not.
        /// </summary>
        private bool allowOutsideScroll;

        /// <summary>
        /// The timer which repeats the auto scrolling.
        /// </summary>
        private IDispatcherTimer? timer;

        /// <summary>
        /// Defines whether the auto scrolling moves towards the end offset.
        /// </summary>
        private bool isDown;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoScroller"/> class.
        /// </summary>
        public AutoScroller(SfListView listView)
        {
            this.ListView = listView;
            // The default margin of 15 and interval of 150 milliseconds apply until the public
            // properties are changed.
            this.scrollMargin = 15;
            this.interval = new TimeSpan(0, 0, 0, 0, 150);
            this.allowOutsideScroll = true;
            // Without a running application no timer is created, so PerformAutoScroll only tracks
            // state and never scrolls.
            if (Microsoft.Maui.Controls.Application.Current is not null)
            {
                this.timer = this.ListView.Dispatcher.CreateTimer();
                this.timer.Interval = this.Interval;
                this.timer.Tick += Timer_Tick;
            }
        }

        /// <summary>
        /// Gets or sets the distance from the scroll edge, at which the ListView should start scrolling automatically.
        /// </summary>
        public double ScrollMargin
        {
            get
            {
                return this.scrollMargin;
            }

            set
            {
                if (value != this.scrollMargin)
                {
                    this.scrollMargin = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the amount of time period interval.
        /// </summary>
        public TimeSpan Interval
        {
            get
            {
                return this.interval;
            }

            set
            {
                if (value != this.interval)
                {
                    this.interval = value;
                }
            }
        }

        /// <summary>
        /// Determines whether the autoscroller should scroll outside the <see cref="SfListView"/>.  
        /// </summary>
        public bool AllowOutsideScroll
        {
            get
            {
                return this.allowOutsideScroll;
            }

            set
            {
                this.allowOutsideScroll = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item is automatically scrolling to reach the drag location.
        /// </summary>
        internal bool IsInAutoScrolling
        {
            get
            {
                return this.isInAutoScrolling;
            }

            set
            {
                // Only the change to false resets the dragged item, so setting false twice or
                // setting true never triggers the reset.
                if (value != this.IsInAutoScrolling && value == false)
                {
                    this.ListView.DragDropController.ResetListViewItem();
                }

                this.isInAutoScrolling = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="SfListView"/>.
        /// </summary>
        internal SfListView ListView { get; set; }

        /// <summary>
        /// Gets the visible bounds of the <see cref="SfListView"/>.
        /// </summary>
        internal Microsoft.Maui.Graphics.Point ScrollBounds
        {
            get
            {
                if (this.ListView is not null)
                {
                    return this.GetClipPoints();
                }

                return Microsoft.Maui.Graphics.Point.Zero;
            }
        }

        /// <summary>
        /// Performs an auto scroll during drag when the drag location is within the scroll margin.
        /// </summary>
        /// <param name="start">start offset.</param>
        /// <param name="end">end offset.</param>
        internal void PerformAutoScroll(double start, double end)
        {
            if (this.CanAutoScroll(start, end, ref this.isDown))
            {
                // Repeated drag moves inside the margin only refresh the direction stored in
                // isDown; the running timer keeps its first interval.
                if (this.isTimerStarted)
                {
                    return;
                }

                // The timer reruns the scrolling, so it is started only once while the drag location stays within the scroll margin.
                this.isTimerStarted = true;

                if (this.timer is not null)
                {
                    // The interval is copied on every start so that changes to Interval made
                    // between drags take effect.
                    this.timer.Interval = this.Interval;
                    this.timer.Start();
                }
            }
            else
            {
                this.StopAutoScrolling();
            }
        }

        /// <summary>
        /// Stops the drag-and-drop auto scrolling process.
        /// </summary>
        internal void StopAutoScrolling()
        {
            this.isTimerStarted = false;
            // The check avoids an extra reset of the dragged item when no auto scroll is in
            // progress.
            if (this.IsInAutoScrolling)
            {
                this.IsInAutoScrolling = false;
            }

            if (this.timer is not null)
            {
                this.timer.Stop();
            }
        }

        /// <summary>
        /// Checks whether auto scrolling is possible at the specific drag location.
        /// </summary>
        /// <param name="start">start offset.</param>
        /// <param name="end"> end offset.</param>
        /// <param name="isDown">To define whether we have to scroll towards start or end offset.</param>
        /// <returns>Returns true if drag location is within the scroll offset, else false.</returns>
        private bool CanAutoScroll(double start, double end, ref bool isDown)
        {
            VisualContainer visualContainer = this.ListView.VisualContainer;
            var scrollOffset = visualContainer.ScrollOffset;
            bool hasHorizontalRTL = Helpers.SfListViewHelper.HasHorizontalRTL(this.ListView);

            // Round the scroll bound by ignoring the decimalal points with out rounding to higher value as we are preventing the auto scroll while scrolling towards the edge
            // So even if there is one pixel less with the decimal value it will result in wrong evaluation.
            // By Rounding the value we are ignoring.
            double visibleEnd = (hasHorizontalRTL ? Math.Round(this.ScrollBounds.X + scrollOffset) : Math.Round(this.ScrollBounds.Y + scrollOffset));
            double visibleStart = (hasHorizontalRTL ? Math.Round(this.ScrollBounds.Y + scrollOffset) : Math.Round(this.ScrollBounds.X + scrollOffset));
            var headerExtent = visualContainer.ScrollRows.HeaderExtent;
            var totalExtent = visualContainer.TotalExtent;

            // scroll outside retlated code.
            if (!this.AllowOutsideScroll)
            {
                // Returning false here makes PerformAutoScroll stop any running timer as soon as
                // the drag leaves the visible bounds.
                if (start < visibleStart || end > visibleEnd)
                {
                    return false;
                }
            }

            // end
            if (hasHorizontalRTL ? (visibleEnd > 0 && end < visibleEnd + this.ScrollMargin) : (end > visibleEnd - this.ScrollMargin && visibleEnd < totalExtent - headerExtent))
            {
                isDown = true;
                return true;
            }

            // start
            if (hasHorizontalRTL ? start > visibleStart - this.ScrollMargin && visibleStart < totalExtent : visibleStart > ScrollBounds.X && start < visibleStart + this.ScrollMargin)
            {
                isDown = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stops auto scroll at the specific drag location.
        /// </summary>
        /// <param name="offset">Scroll offset of the ListView.</param>
        /// <param name="isDown">Scrolling is down.</param>
        /// <returns>True if we can stop autoscrolling, else false.</returns>
        private bool CanStopAutoScroll(double offset, bool isDown)
        {
            VisualContainer visualContainer = this.ListView.VisualContainer;

            // Scrolling towards the end stops once the rounded offset plus the view size reaches the total extent.
            // Scrolling towards the start stops once the offset reaches zero.
            if (!this.isTimerStarted || (this.IsInAutoScrolling && ((isDown && Math.Round(offset + visualContainer.ScrollRows.ViewSize) >= visualContainer.TotalExtent) || (!isDown && offset <= 0))))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the clipped points of <see cref="SfListView"/> and return Start and End offsets.
        /// </summary>
        /// <returns>Returns clipped points.</returns>
        private Microsoft.Maui.Graphics.Point GetClipPoints()
        {
            bool hasHorizontalRTL = Helpers.SfListViewHelper.HasHorizontalRTL(this.ListView);
            DoubleSpan clipPoints = this.ListView.VisualContainer.ScrollRows.GetClipPoints(ScrollAxisRegion.Body, hasHorizontalRTL);
            if (hasHorizontalRTL)
            {
                // A negative end is clamped to zero so the end bound never reports a position
                // before the view; the length is taken as an absolute value because it can be
                // negative in this layout.
                clipPoints.End = clipPoints.End < 0 ? 0 : clipPoints.End;
                return new Microsoft.Maui.Graphics.Point(clipPoints.End, Math.Abs(clipPoints.Length));
            }
            else
            {
                // An empty span yields Point.Zero, which leaves the bounds equal to the scroll
                // offset alone in CanAutoScroll.
                if (clipPoints.IsEmpty)
                {
                    return Microsoft.Maui.Graphics.Point.Zero;
                }

                return new Microsoft.Maui.Graphics.Point(clipPoints.Start, clipPoints.End);
            }
        }

        /// <summary>
        /// Event raised while timer is enabled.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void Timer_Tick(object? sender, EventArgs e)
        {
            var dragDropController = this.ListView.DragDropController;
            bool hasHorizontalRTL = Helpers.SfListViewHelper.HasHorizontalRTL(this.ListView);

            double scrollOffset = this.ListView.VisualContainer.ScrollOffset;

            // Take full freedom for scrolling with RTL
            if (Helpers.SfListViewHelper.CanFlipScrollOffsetOnRTL(this.ListView, false))
            {
                hasHorizontalRTL = true;
                scrollOffset = Helpers.SfListViewHelper.FlipOffset(this.ListView, scrollOffset);
            }

            if (!dragDropController.IsInDragging || this.CanStopAutoScroll(scrollOffset, this.isDown))
            {
                this.StopAutoScrolling();
                return;
            }

            if (hasHorizontalRTL)
            {
                // In horizontal right-to-left layouts the offset runs opposite to the visual
                // direction, so moving towards the end subtracts 50 and moving towards the start
                // adds 50; the step is a fixed 50 per tick whatever the interval.
                scrollOffset = this.isDown ? scrollOffset - 50 : scrollOffset + 50;
            }
            else
            {
                scrollOffset = this.isDown ? scrollOffset + 50 : scrollOffset - 50;
            }

            // Make sure the offset is never negative.
            if (scrollOffset < 0)
            {
                scrollOffset = 0;
            }

            // Set before scrolling so that a later stop resets the dragged item.
            this.IsInAutoScrolling = true;

            // Disable the layout animation on Windows to avoid the items drifting while scrolling.
            if (DeviceInfo.Platform == DevicePlatform.WinUI)
            {
                this.ListView.ItemsLayout.DisableAnimaion = true;
            }

            // The offset is truncated to an integer, so 120.9 becomes 120.
            this.ListView.VisualContainer.ScrollOwner.ScrollPosition = (int)scrollOffset;
        }
    }
}
