/*
 * Drives swipe gestures on list items. Touch start, move and end arrive through
 * HandleTouchInteractions, and private step handlers track the touch-down point. A drag becomes a
 * swipe once it passes 7 units along the main axis and outweighs the cross-axis motion. The
 * handlers raise the list view's started, swiping and ended events and store the item's swipe
 * offset. LayoutSwipeView places the item and shows StartSwipeView for a positive offset or
 * EndSwipeView for a negative one, while ResetSwipe and the Collapse methods bring both back to
 * zero. The handlers coordinate through isTouchDown, IsInSwiping, HasSwipedItem, ItemLocation and
 * SwipedItemInfo, and SwipeListViewItem reuses the same path for swipes made from code.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using System;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.ListView.Helpers;

namespace Syncfusion.Maui.ListView
{
    internal class SwipeController : IDisposable
    {
        #region Fields

        /// <summary>
        /// Set by ProcessTouchDown and cleared on touch up or on any other gesture status, so a
        /// second Started event while it is set is ignored.
        /// </summary>
        private bool isTouchDown;

        /// <summary>
        /// Becomes true once a SwipeStarted handler does not cancel. Only ResetSwipe with
        /// canAnimate false clears it.
        /// </summary>
        private bool isInSwiping;

        /// <summary>
        /// Touch-down point that every move delta is measured from. ProcessTouchUp sets it to (-1,
        /// -1).
        /// </summary>
        private Point initialPoint;


        #endregion

        #region Constructor

        /// <summary>
        /// The swipe views are not created here. StartSwipeView and EndSwipeView are assigned from
        /// outside, and ResetSwipe and LayoutSwipeView dereference them with !, so they must be set
        /// before a swipe is laid out or reset.
        /// </summary>
        public SwipeController(SfListView listView)
        {
            ListView = listView;
        }

        #endregion

        #region Internal Properties


        internal SfListView ListView { get; private set; }

        /// <summary>
        /// Shown for positive offsets, which are reported as Right in a vertical list and Down in a
        /// horizontal one.
        /// </summary>
        internal SwipeView? StartSwipeView { get; set; }

        /// <summary>
        /// Shown for negative offsets, which are reported as Left in a vertical list and Up in a
        /// horizontal one.
        /// </summary>
        internal SwipeView? EndSwipeView { get; set; }

        /// <summary>
        /// Set by RaiseSwipeEnded. ProcessTouchMove and CheckAbortAnimation use it to identify the
        /// item whose collapse animation may still be running.
        /// </summary>
        internal ListViewItemInfoBase? SwipedItemInfo { get; set; }

        /// <summary>
        /// Assigned only on WinUI by SwipeListViewItem. While it is non-null, InitializeSwiping
        /// invalidates the container's layout instead of calling LayoutSwipeView directly.
        /// </summary>
        internal ListViewItemInfoBase? ProgrammaticSwipedItemInfo { get; set; }

        internal bool IsInSwiping { get => this.isInSwiping; set => this.isInSwiping = value; }

        /// <summary>
        /// Set to true after a swipe made from code. ResetSwipe clears it only on its non-animated
        /// path.
        /// </summary>
        internal bool HasSwipedItem { get; set; }

        /// <summary>
        /// The item's X and Y, captured when a swipe begins from offset zero. CollapseEndSwipeView
        /// anchors the end view to the item's far edge using this point.
        /// </summary>
        internal Point ItemLocation { get; set; }

        #endregion

        #region Dispose 

        /// <summary>
        /// Releases the swipe views through Dispose(true) and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Builds the starting event from the drag offset's sign and returns false when a handler
        /// sets Cancel, which stops ProcessTouchMove from entering the swiping state.
        /// </summary>
        internal bool RaiseSwipeStarted(ListViewItemInfoBase? itemInfo, double offset)
        {
            SwipeStartingEventArgs eventArgs = new SwipeStartingEventArgs()
            {
                DataItem = itemInfo!.DataItem,
                Index = ResolveItemIndex(itemInfo.ItemIndex)
            };

            // The sign alone picks the direction: in a vertical list, offset -12 gives Left and 12
            // gives Right. A horizontal list maps the same signs to Up and Down.
            if (this.ListView.Orientation == ItemsLayoutOrientation.Vertical)
            {
                eventArgs.Direction = offset < 0 ? SwipeDirection.Left : SwipeDirection.Right;
            }
            else
            {
                eventArgs.Direction = offset < 0 ? SwipeDirection.Up : SwipeDirection.Down;
            }

            this.ListView.RaiseSwipeStartedEvent(eventArgs);
            return !eventArgs.Cancel;
        }

        /// <summary>
        /// Reports the magnitude of the offset and a signed direction. It returns false when a
        /// handler sets Handled, and ProcessTouchMove then skips applying the new offset.
        /// </summary>
        internal bool RaiseSwiping(ListViewItemInfoBase? itemInfo, double offset)
        {
            SwipingEventArgs eventArgs = new SwipingEventArgs()
            {
                Offset = Math.Abs(offset),
                DataItem = itemInfo!.DataItem,
                Index = ResolveItemIndex(itemInfo.ItemIndex)
            };

            if (this.ListView.Orientation == ItemsLayoutOrientation.Vertical)
            {
                eventArgs.Direction = offset < 0 ? SwipeDirection.Left : SwipeDirection.Right;
            }
            else
            {
                eventArgs.Direction = offset < 0 ? SwipeDirection.Up : SwipeDirection.Down;
            }

            this.ListView.RaiseSwipingEvent(eventArgs);
            return !eventArgs.Handled;
        }

        /// <summary>
        /// Records the item as SwipedItemInfo and raises the ended event. It returns the handler's
        /// possibly changed Offset, with the sign restored from the direction.
        /// </summary>
        internal double RaiseSwipeEnded(ListViewItemInfoBase? itemInfo, double offset)
        {
            SwipedItemInfo = itemInfo;
            SwipeEndedEventArgs eventArgs = new SwipeEndedEventArgs()
            {
                Offset = Math.Abs(offset),
                DataItem = itemInfo!.DataItem,
                Index = ResolveItemIndex(itemInfo.ItemIndex)
            };

            if (this.ListView.Orientation == ItemsLayoutOrientation.Vertical)
            {
                eventArgs.Direction = offset < 0 ? SwipeDirection.Left : SwipeDirection.Right;
            }
            else
            {
                eventArgs.Direction = offset < 0 ? SwipeDirection.Up : SwipeDirection.Down;
            }

            this.ListView.RaiseSwipeEndedEvent(eventArgs);

            // For example, in a vertical list an offset of -80 becomes Left with Offset 80. If a
            // handler changes Offset to 50, the result is -50. An offset of 0 maps to Right and
            // returns 0.
            if (eventArgs.Direction == SwipeDirection.Left || eventArgs.Direction == SwipeDirection.Up)
            {
                return -eventArgs.Offset;
            }
            else
            {
                return eventArgs.Offset;
            }
        }

        /// <summary>
        /// Falls back to the list's ItemsLayout and to the item that layout reports as swiped when
        /// neither is passed in.
        /// </summary>
        internal void ResetSwipe(bool canAnimate, ListViewItem? item = null, ListViewLayout? listViewLayout = null)
        {
            if (listViewLayout == null && this.ListView.ItemsLayout != null)
            {
                listViewLayout = this.ListView.ItemsLayout;
            }

            if (item == null && listViewLayout != null)
            {
                item = listViewLayout.GetSwipedItem();
            }

            // Nothing to reset when no item is found, or when the item is not in a swipe and no
            // swipe made from code is recorded.
            if (item == null || (!item.ListViewItemInfo!.IsInSwipe && !this.HasSwipedItem))
            {
                return;
            }

            // Every swipe animation in this controller uses the name "Animation". Stopping the
            // running ones first keeps them from fighting the collapse that starts below.
            if (item.AnimationIsRunning("Animation"))
            {
                item.AbortAnimation("Animation");
            }

            if (this.EndSwipeView!.AnimationIsRunning("Animation"))
            {
                this.EndSwipeView.AbortAnimation("Animation");
            }

            if (this.StartSwipeView!.AnimationIsRunning("Animation"))
            {
                this.StartSwipeView.AbortAnimation("Animation");
            }

            if (item != null)
            {
                // The event is raised before the offset is zeroed, so handlers still see the
                // offset the item had.
                ResetSwipeEventArgs eventArgs = new ResetSwipeEventArgs()
                {
                    DataItem = item.ListViewItemInfo!.DataItem,
                    Index = ResolveItemIndex(item.ListViewItemInfo!.ItemIndex),
                    OffSet = item.ListViewItemInfo!.SwipeOffset
                };

                this.ListView.RaiseResetSwipeEvent(eventArgs);
                item.ListViewItemInfo!.SwipeOffset = 0;
                item.ListViewItemInfo!.IsInSwipe = false;

                if (this.StartSwipeView != null)
                {
                    CollapseStartSwipeView(this.StartSwipeView, canAnimate, item);
                }

                if (this.EndSwipeView != null)
                {
                    CollapseEndSwipeView(this.EndSwipeView, canAnimate, item);
                }


                // Lays the item back at its resting place, animated when canAnimate is true.
                listViewLayout!.LayoutSwipedItem(item, canAnimate, false);

            }

            // On the animated path both flags stay set here; only the immediate reset clears them.
            if (!canAnimate)
            {
                this.HasSwipedItem = false;
                this.IsInSwiping = false;
            }
        }

        /// <summary>
        /// Does nothing unless the view is a child of the visual container. With canAnimate it
        /// shrinks the view's width (vertical) or height (horizontal) from its current size to 0
        /// and re-clips it to the item's line on each frame, then calls Reset when finished.
        /// Without animation it calls Reset at once.
        /// </summary>
        internal void CollapseStartSwipeView(SwipeView swipeView, bool canAnimate, ListViewItem item)
        {
            if (this.ListView == null || this.ListView.VisualContainer == null || this.ListView.ItemsLayout == null || item.ListViewItemInfo == null || this.StartSwipeView == null)
            {
                return;
            }

            var index = this.ListView.VisualContainer.Children.IndexOf(swipeView);

            if (index != -1)
            {
                int itemIndex = item.ListViewItemInfo.ItemIndex;
                // In a grid several items share one line, so the visible line is looked up by the
                // item's row instead of its item index.
                if (this.ListView.ItemsLayout is GridLayout layout)
                {
                    itemIndex = layout.GetRowIndexForItem(item.ListViewItemInfo);
                }

                var line = this.ListView.ItemsLayout.GetVisibleLineInfo(itemIndex);

                var hasStickyGroupHeader = this.ListView.HasStickyGroupHeader();

                if (this.ListView.Orientation == ItemsLayoutOrientation.Vertical)
                {
                    if (canAnimate)
                    {
                        // Measured at the list's SwipeOffset along the main axis before the size
                        // is animated.
                        swipeView.Measure(this.ListView.SwipeOffset, swipeView.Bounds.Height);

                        // The callback value d runs from the current width down to 0 while X stays
                        // fixed, so the view shrinks toward its leading edge. A 100-wide view is
                        // arranged at widths 100 down to 0.
                        Microsoft.Maui.Controls.Animation animation = new Microsoft.Maui.Controls.Animation((d) =>
                        {
                            swipeView.Arrange(new Rect(swipeView.Bounds.X, swipeView.Bounds.Y, d, swipeView.Bounds.Height));
                            item.ApplySwipeViewClip(true, line, hasStickyGroupHeader, swipeView);
                        }, swipeView.Bounds.Width, 0, Easing.CubicInOut);

                        // Frames run every 3 ms for 400 ms. The finish callback resets the view
                        // only after the collapse is done.
                        animation.Commit(swipeView, "Animation", 3, 400, null, (s, e) =>
                        {
                            this.StartSwipeView.Reset();
                        });
                    }
                    else
                    {
                        this.StartSwipeView.Reset();
                    }
                }
                else if (this.ListView.Orientation == ItemsLayoutOrientation.Horizontal)
                {
                    if (canAnimate)
                    {
                        swipeView.Measure(swipeView.Bounds.Width, this.ListView.SwipeOffset);

                        Microsoft.Maui.Controls.Animation animation = new Microsoft.Maui.Controls.Animation((d) =>
                        {
                            swipeView.Arrange(new Rect(swipeView.Bounds.X, swipeView.Bounds.Y, swipeView.Bounds.Width, d));
                            item.ApplySwipeViewClip(false, line, hasStickyGroupHeader, swipeView);
                        }, swipeView.Bounds.Height, 0, Easing.CubicInOut);

                        animation.Commit(swipeView, "Animation", 3, 400, null, (s, e) =>
                        {
                            this.StartSwipeView.Reset();
                        });
                    }
                    else
                    {
                        this.StartSwipeView.Reset();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors CollapseStartSwipeView, but the view stays anchored to the item's far edge
        /// through ItemLocation. With the item at X 0 and width 300, d = 80 places the view at X
        /// 220, and d = 0 places it at X 300.
        /// </summary>
        internal void CollapseEndSwipeView(SwipeView swipeView, bool canAnimate, ListViewItem item)
        {
            if (this.ListView == null || this.ListView.VisualContainer == null || this.ListView.ItemsLayout == null || item.ListViewItemInfo == null || this.EndSwipeView == null)
            {
                return;
            }

            var index = this.ListView.VisualContainer.Children.IndexOf(swipeView);

            if (index != -1)
            {
                int itemIndex = item.ListViewItemInfo.ItemIndex;
                if (this.ListView.ItemsLayout is GridLayout layout)
                {
                    itemIndex = layout.GetRowIndexForItem(item.ListViewItemInfo);
                }

                var line = this.ListView.ItemsLayout.GetVisibleLineInfo(itemIndex);

                var hasStickyGroupHeader = this.ListView.HasStickyGroupHeader();

                if (this.ListView.Orientation == ItemsLayoutOrientation.Vertical)
                {
                    if (canAnimate)
                    {
                        // Measured with the item's height here, not the swipe view's own bounds.
                        swipeView.Measure(this.ListView.SwipeOffset, item.Height);

                        Microsoft.Maui.Controls.Animation animation = new Microsoft.Maui.Controls.Animation((d) =>
                        {
                            swipeView.Arrange(new Rect(this.ItemLocation.X + item.Width - d, this.ItemLocation.Y, d, item.Height));
                            item.ApplySwipeViewClip(true, line, hasStickyGroupHeader, swipeView);
                        }, swipeView.Bounds.Width, 0, Easing.CubicInOut);

                        animation.Commit(swipeView, "Animation", 3, 400, null, (s, e) =>
                        {
                            this.EndSwipeView.Reset();
                        });
                    }
                    else
                    {
                        this.EndSwipeView.Reset();
                    }
                }
                else if (this.ListView.Orientation == ItemsLayoutOrientation.Horizontal)
                {
                    if (canAnimate)
                    {
                        swipeView.Measure(item.Width, this.ListView.SwipeOffset);

                        Microsoft.Maui.Controls.Animation animation = new Microsoft.Maui.Controls.Animation((d) =>
                        {
                            swipeView.Arrange(new Rect(this.ItemLocation.X, this.ItemLocation.Y + item.Height - d, item.Width, d));
                            item.ApplySwipeViewClip(false, line, hasStickyGroupHeader, swipeView);
                        }, swipeView.Bounds.Height, 0, Easing.CubicInOut);

                        animation.Commit(swipeView, "Animation", 3, 400, null, (s, e) =>
                        {
                            this.EndSwipeView.Reset();
                        });
                    }
                    else
                    {
                        this.EndSwipeView.Reset();
                    }
                }
            }
        }


        /// <summary>
        /// Returns true when the gesture is ignored: during lazy loading or refreshing, when the
        /// item cannot swipe, or for any other status. Otherwise it returns the inverse of the step
        /// handler's result.
        /// </summary>
        internal bool HandleTouchInteractions(ListViewItemInfoBase? itemInfo, GestureStatus status, Point point)
        {
            
            if (this.ListView.IsLazyLoading || !itemInfo!.Element.CanSwipe() || this.ListView.IsInRefreshing)
            {
                return true;
            }

            switch (status)
            {
                case GestureStatus.Started:
                    {
                        return !ProcessTouchDown(itemInfo, point);
                    }

                case GestureStatus.Running:
                    {
                        return !ProcessTouchMove(itemInfo, point);
                    }

                case GestureStatus.Completed:
                    {
                        return !ProcessTouchUp(itemInfo);
                    }

                // Cancelled or other statuses clear InitialPosition to -1. ProcessTouchMove's
                // negative-position check then rejects later moves of that touch.
                default:
                    {
                        itemInfo!.InitialPosition = -1;
                        this.isTouchDown = false;
                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// While an item is swiped, the tap is consumed and this returns true. The swipe is reset
        /// with animation when the tapped item is not the swiped one, and on iOS and Android it is
        /// reset always. Otherwise it returns false and the tap goes on as usual.
        /// </summary>
        internal bool HandleItemTapped(ListViewItemInfo itemInfo)
        {
            if (this.HasSwipedItem)
            {
                if (!itemInfo.IsInSwipe || DeviceInfo.Platform == DevicePlatform.iOS || DeviceInfo.Platform == DevicePlatform.Android)
                {
                    ResetSwipe(true);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts a swipe from code. It is ignored while a touch swipe runs, when the offset is
        /// already applied, or when the side has no template. For example, an offset of 100 with no
        /// StartSwipeTemplate returns at once.
        /// </summary>
        internal void SwipeListViewItem(ListViewItemInfoBase? itemInfo, double offset)
        {
            if (itemInfo == null || (this.IsInSwiping || itemInfo.SwipeOffset == offset)
                || (offset > 0 && this.ListView.StartSwipeTemplate == null)
                || (offset < 0 && this.ListView.EndSwipeTemplate == null))
            {
                return;
            }            

            if (DeviceInfo.Platform == DevicePlatform.WinUI)
            {
                this.ProgrammaticSwipedItemInfo = itemInfo;
            }

            // Clears an earlier swipe without animation before the new one is applied.
            if (this.HasSwipedItem)
            {
                this.ResetSwipe(false);
            }

            // Passing false stores the offset as given, without going through SetSwipeOffset.
            InitializeSwiping(itemInfo, offset, false);
            this.HasSwipedItem = true;
        }


        /// <summary>
        /// Places the item for its current offset, collapses the opposite swipe view without
        /// animation, and shows and lays out the matching view. An offset of 0 only lays out the
        /// item.
        /// </summary>
        internal void LayoutSwipeView(ListViewItemInfoBase? itemInfo, bool canAnimate)
        {

            this.ListView.ItemsLayout!.LayoutSwipedItem(itemInfo!.Element!, false, canAnimate);

            if (itemInfo.SwipeOffset > 0)
            {
                this.CollapseEndSwipeView(this.EndSwipeView!, false, itemInfo.Element);
                this.StartSwipeView!.IsVisible = true;
                this.StartSwipeView.LayoutSwipeView(itemInfo.Element, canAnimate);

                TelemetryHelper.LogTelemetry(this.ListView, typeof(SfListView), TelemetryComponentName.Functional, true, "Swiping", "ESUISDK");
            }
            else if (itemInfo.SwipeOffset < 0)
            {
                this.CollapseStartSwipeView(this.StartSwipeView!, false, itemInfo.Element);
                this.EndSwipeView!.IsVisible = true;
                this.EndSwipeView.LayoutSwipeView(itemInfo.Element, canAnimate);

                TelemetryHelper.LogTelemetry(this.ListView, typeof(SfListView), TelemetryComponentName.Functional, true, "Swiping", "ESUISDK");
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Prepares an item for swiping. It adds or binds the right swipe view, marks the item as
        /// in a swipe, stores the offset and lays it out.
        /// </summary>
        protected void InitializeSwiping(ListViewItemInfoBase? itemInfo, double offset, bool validateOffset = true)
        {
            if (itemInfo == null)
            {
                return;
            }

            // Captured only from offset zero, so reopening an item that is already swiped keeps
            // its original resting position.
            if (itemInfo.SwipeOffset == 0)
            {
                this.ItemLocation = new Point(itemInfo.Element!.X, itemInfo.Element.Y);
            }

            InitializeSwipeView(itemInfo, offset);
            itemInfo.IsInSwipe = true;

            // The touch path stores the offset through SetSwipeOffset, while SwipeListViewItem
            // assigns it directly.
            if (validateOffset)
            {
                itemInfo.SetSwipeOffset(offset);
            }
            else
            {
                itemInfo.SwipeOffset = offset;
            }

            // For a swipe made from code on WinUI, layout is left to a forced container layout
            // rather than done here.
            if (this.ProgrammaticSwipedItemInfo == null)
            {
                LayoutSwipeView(itemInfo, false);
            }
            else
            {
                this.ListView?.VisualContainer?.InvalidateForceLayout(false);
            }            
        }

        /// <summary>
        /// Disposes both swipe views and drops the references. ListView is set to null despite its
        /// non-nullable type, so the controller must not be used after disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.StartSwipeView != null)
                {
                    this.StartSwipeView.Dispose();
                    this.StartSwipeView = null;
                }

                if (this.EndSwipeView != null)
                {
                    this.EndSwipeView.Dispose();
                    this.EndSwipeView = null;
                }

                this.SwipedItemInfo = null;
                this.ListView = null!;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Ignored while a swipe is in progress or a touch is already down. It records the
        /// main-axis coordinate, X for vertical lists and Y for horizontal ones, as the item's
        /// InitialPosition, which marks an active touch.
        /// </summary>
        private bool ProcessTouchDown(ListViewItemInfoBase? itemInfo, Point point)
        {
            if (this.IsInSwiping || this.isTouchDown)
            {
                return false;
            }

            itemInfo!.InitialPosition = this.ListView.Orientation == ItemsLayoutOrientation.Vertical ? point.X : point.Y;
            this.initialPoint = point;
            this.isTouchDown = true;
            return true;
        }

        /// <summary>
        /// Handles each move. The first qualifying move decides whether a swipe starts, and later
        /// moves update the offset while IsInSwiping is true.
        /// </summary>
        private bool ProcessTouchMove(ListViewItemInfoBase? itemInfo, Point point)
        {
            // An InitialPosition of -1 means there is no active touch for this item.
            var initialDownPosition = itemInfo == null ? -1 : itemInfo.InitialPosition;

            // Rejects moves on a different item while another item is being swiped.
            if ((this.IsInSwiping && (itemInfo != null && !itemInfo.IsInSwipe)) || initialDownPosition < 0)
            {
                return false;
            }

            // A missing ListView is treated as a vertical list.
            bool isVertical = this.ListView == null || this.ListView.Orientation == ItemsLayoutOrientation.Vertical;
            var position = isVertical ? (point.X - this.initialPoint.X) : (point.Y - this.initialPoint.Y);
            var crossAxisDelta = isVertical ? (point.Y - this.initialPoint.Y) : (point.X - this.initialPoint.X); 

            if (!this.IsInSwiping)
            {           
                // A move of dx 5 is below the 7-unit slop and does nothing. dx 20 with dy 10
                // qualifies as a swipe. dx 10 with dy 12 is left to scrolling because the
                // cross-axis motion dominates.
                if ((Math.Abs(position) < 7) || (Math.Abs(crossAxisDelta) >= Math.Abs(position)))
                {
                    return false;
                }
                else
                {
                    // A move toward the side whose view is still collapsing on the same item is
                    // ignored until the animation ends.
                    if (((this.StartSwipeView != null && this.StartSwipeView.AnimationIsRunning("Animation") && position > 0) || (this.EndSwipeView != null && this.EndSwipeView.AnimationIsRunning("Animation") && position < 0)))
                    {
                        if (this.SwipedItemInfo != null && itemInfo != null && this.SwipedItemInfo.Element == itemInfo.Element)
                        {
                            return false;
                        }
                    }

                    // Otherwise a running collapse on the previously swiped item is stopped and
                    // snapped back, and this move does not start a new swipe.
                    if (CheckAbortAnimation(itemInfo))
                    {
                        return true;
                    }
                }

                // When a swipe made from code is recorded, dragging that item continues from its
                // stored offset. Dragging any other item resets the swipe and ends the move.
                if (this.HasSwipedItem)
                {
                    if (itemInfo != null && itemInfo.SwipeOffset != 0)
                    {
                        position = itemInfo.SwipeOffset;
                    }
                    else
                    {
                        this.ResetSwipe(false);
                        return true;
                    }
                }

                // A side without a template cannot be swiped.
                if (position > 0 && this.ListView != null && this.ListView.StartSwipeTemplate == null)
                {
                    return false;
                }
                else if (position < 0 && this.ListView != null && this.ListView.EndSwipeTemplate == null)
                {
                    return false;
                }

                // If the handler cancels, IsInSwiping stays false and later moves run this check
                // again.
                if (!RaiseSwipeStarted(itemInfo, position))
                {
                    return false;
                }

                this.IsInSwiping = true;

                if (itemInfo != null && !itemInfo.IsInSwipe)
                {
                    InitializeSwiping(itemInfo, position);
                }
            }
            else
            {
                // The total delta from touch-down is added to the item's stored offset to form the
                // new position.
                var offset = itemInfo == null ? 0 : itemInfo.SwipeOffset;
                position += offset;
                // When the position crosses to a side whose view is hidden, that view is set up.
                // If the side has no template, the move ends without changing the offset.
                if (position > 0)
                {
                    if (this.ListView != null && this.ListView.StartSwipeTemplate != null && this.StartSwipeView != null)
                    {
                        if (!this.StartSwipeView.IsVisible)
                        {
                            InitializeSwipeView(itemInfo, position);
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    if (this.ListView != null && this.ListView.EndSwipeTemplate != null && this.EndSwipeView != null)
                    {
                        if (!this.EndSwipeView.IsVisible)
                        {
                            InitializeSwipeView(itemInfo, position);
                        }
                    }
                    else
                    {
                        return true;
                    }
                }

                // Clamped to the item's size, then applied and laid out unless a Swiping handler
                // sets Handled.
                position = ValidateOffset(itemInfo, position);
                if (this.RaiseSwiping(itemInfo, position))
                {
                    itemInfo!.SetSwipeOffset(position);
                    this.LayoutSwipeView(itemInfo, false);
                }
            }

            return true;
        }

        /// <summary>
        /// Clears the touch state and snaps the swipe. With SwipeThreshold 50, SwipeOffset 100 and
        /// an item width of 300, a release at -30 ends at 0 and resets. A release at -70 becomes
        /// -100, which the ended event can still change, and is then laid out with animation.
        /// </summary>
        private bool ProcessTouchUp(ListViewItemInfoBase? itemInfo)
        {
            double position = itemInfo!.SwipeOffset;
            itemInfo.InitialPosition = -1;
            this.isTouchDown = false;
            this.initialPoint = new Point(-1, -1);

            if (IsInSwiping)
            {
                if (!(itemInfo.IsInSwipe))
                {
                    return false;
                }

                if (Math.Abs(position) < this.ListView.SwipeThreshold)
                {
                    position = RaiseSwipeEnded(itemInfo, 0);
                }
                else
                {
                    position = ValidateOffset(itemInfo, position > 0 ? this.ListView.SwipeOffset : -this.ListView.SwipeOffset);
                    position = RaiseSwipeEnded(itemInfo, position);
                }

                // An ended handler can clear IsInSwipe, for example by resetting the swipe, and
                // then nothing more is done here.
                if (!(itemInfo.IsInSwipe))
                {
                    return true;
                }

                if (position == 0)
                {
                    // The reset is animated on every platform except WinUI.
                    this.ResetSwipe(DeviceInfo.Platform != DevicePlatform.WinUI, itemInfo.Element);
                }
                else
                {
                    itemInfo.SetSwipeOffset(position);
                    this.LayoutSwipeView(itemInfo, true);
                }

                return false;
            }
            else if (this.HasSwipedItem)
            {
                // A release without a drag on a swiped item only clears that item's swipe flag.
                itemInfo.IsInSwipe = false;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the start view first and the end view only when the start view is not animating.
        /// It returns true only when it stopped a running animation and laid the swiped item back
        /// in place.
        /// </summary>
        private bool CheckAbortAnimation(ListViewItemInfoBase? itemInfo)
        {
            if (this.StartSwipeView != null && this.StartSwipeView.AnimationIsRunning("Animation"))
            {
                if (this.ListView != null && this.ListView.ItemsLayout != null && this.SwipedItemInfo != null && this.SwipedItemInfo.Element != null)
                {
                    this.SwipedItemInfo.Element.AbortAnimation("Animation");
                    this.StartSwipeView.AbortAnimation("Animation");
                    this.ListView.ItemsLayout.LayoutSwipedItem(this.SwipedItemInfo.Element, false, false);
                    this.StartSwipeView.Reset();
                    return true;
                }

                return false;
            }
            else if (this.EndSwipeView != null && this.EndSwipeView.AnimationIsRunning("Animation"))
            {
                if (this.ListView != null && this.ListView.ItemsLayout != null && this.SwipedItemInfo != null && this.SwipedItemInfo.Element != null)
                {
                    this.SwipedItemInfo.Element.AbortAnimation("Animation");
                    this.EndSwipeView.AbortAnimation("Animation");
                    this.ListView.ItemsLayout.LayoutSwipedItem(this.SwipedItemInfo.Element, false, false);
                    this.EndSwipeView.Reset();
                    return true;
                }

                return false;
            }

            return false;
        }


        /// <summary>
        /// A positive offset uses the start view, and zero or negative uses the end view. The view
        /// is added to the container once, made visible and bound to the data item. A template
        /// selector runs for each item, and the child is replaced only when the chosen template
        /// differs.
        /// </summary>
        private void InitializeSwipeView(ListViewItemInfoBase? itemInfo, double offset)
        {
            if (offset > 0)
            {
                if (this.ListView!.VisualContainer!.Children.IndexOf(this.StartSwipeView) == -1)
                {
                    this.ListView.VisualContainer.AddChild(this.StartSwipeView!);
                }

                this.StartSwipeView!.IsVisible = true;

                this.StartSwipeView.BindingContext = itemInfo!.DataItem;

                if (this.ListView!.StartSwipeTemplate is DataTemplateSelector selector)
                {
                    var template = selector.SelectTemplate(itemInfo.DataItem!, this.ListView);
                    if (this.StartSwipeView.Template != template)
                    {
                        this.StartSwipeView.AddItemChild(template);
                    }
                }
            }
            else
            {
                if (this.ListView!.VisualContainer!.Children.IndexOf(this.EndSwipeView) == -1)
                {
                    this.ListView.VisualContainer.AddChild(this.EndSwipeView!);
                }

                this.EndSwipeView!.IsVisible = true;

                this.EndSwipeView.BindingContext = itemInfo!.DataItem;

                if (this.ListView.EndSwipeTemplate is DataTemplateSelector selector)
                {
                    var template = selector.SelectTemplate(itemInfo.DataItem!, this.ListView);
                    if (this.EndSwipeView.Template != template)
                    {
                        this.EndSwipeView.AddItemChild(template);
                    }
                }
            }
        }

        /// <summary>
        /// Limits the offset to the item's width in vertical lists and its height in horizontal
        /// ones. With a width of 300, -420 becomes -300 and 120 stays 120.
        /// </summary>
        private double ValidateOffset(ListViewItemInfoBase? itemInfo, double offset)
        {
            if (this.ListView.Orientation == ItemsLayoutOrientation.Vertical)
            {
                if (Math.Abs(offset) > itemInfo!.Element!.Width)
                {
                    return offset > 0 ? itemInfo.Element.Width : -itemInfo.Element.Width;
                }
            }
            else
            {
                if (Math.Abs(offset) > itemInfo!.Element!.Height)
                {
                    return offset > 0 ? itemInfo.Element.Height : -itemInfo.Element.Height;
                }
            }

            return offset;
        }

        /// <summary>
        /// Converts the internal item index into the index reported to handlers, the item's place
        /// in the display items: the rows ahead of the items (header, load-more row) shift it down.
        /// </summary>
        private int ResolveItemIndex(int itemIndex)
        {
            // With an item index of 5 and one row ahead of the items, the reported index is 4.
            return itemIndex - this.ListView.ItemsLayout!.GetRowCountAheadOfItems();
        }

        #endregion
    }
}
