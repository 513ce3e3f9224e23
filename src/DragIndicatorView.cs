/*
 * Turns pointer events on an item's drag indicator into drag gestures for the owning list view.
 * Setting ListView subscribes to its PropertyChanged event, so the view registers itself as its
 * own touch listener only while DragStartMode includes OnDragIndicator, and removes itself
 * otherwise. OnTouch finds the item info for the BindingContext, converts the touch point to raw
 * coordinates and sends Started, Running or Completed to the DragDropController. Later moves are
 * measured against the press position kept in downX and downY.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using Syncfusion.Maui.Core.Internals;
using System;
using Syncfusion.Maui.ListView.Helpers;
using System.ComponentModel;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents a view that displays a drag indicator for items in a <see cref="SfListView"/>.
    /// </summary>
    /// <seealso cref="ContentView" />
    public class DragIndicatorView : ContentView, ITouchListener
    {
        #region Private Fields

        /// <summary>
        /// Raw X of the press; each Moved event subtracts it to get the horizontal drag offset.
        /// </summary>
        private double downX;

        private double downY;

        /// <summary>
        /// Holds the last converted touch point and is overwritten on every event.
        /// </summary>
        private Point rawPoints;

        private SfListView listView;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DragIndicatorView"/> class.
        /// </summary>
        public DragIndicatorView()
        {

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the associated <see cref="SfListView"/> instance for this drag indicator view.
        /// </summary>
        public SfListView ListView
        {
            get { return listView; }
            set
            {
                // Assigning the same list again does nothing, so the handler is never subscribed
                // twice.
                if (value != listView)
                {
                    // Detach from the previous list so its DragStartMode changes no longer toggle
                    // this view's listener.
                    if (listView != null)
                        listView.PropertyChanged -= ListView_PropertyChanged;
                    listView = value;
                    if (listView != null)
                    {
                        listView.PropertyChanged += ListView_PropertyChanged;
                        // Apply the current DragStartMode at once, because PropertyChanged only
                        // reports later changes.
                        ProcessTouchListener();
                    }
                    else
                        this.RemoveTouchListener(this);
                }
            }
        }

        /// <summary>
        /// Touches count as handled only when dragging starts from the indicator.
        /// </summary>
        bool ITouchListener.IsTouchHandled => this.ListView.DragStartMode.HasFlag(DragStartMode.OnDragIndicator);
        #endregion

        #region Private Methods
        #region Public Methods
        /// <summary>
        /// Handles touch interactions on the drag indicator and forwards them to the drag and drop controller.
        /// </summary>
        /// <param name="e">The pointer event data.</param>
        public void OnTouch(PointerEventArgs e)
        {
            // If any of these is missing, the call returns without sending any gesture state.
            if (this.ListView == null || this.ListView.ItemsLayout == null || this.ListView.DragDropController == null || this.Handler == null)
                return;
            ListViewItemInfoBase itemInfoElement = this.ListView.ItemsLayout.GetItemInfo(this.BindingContext);
            // Touches are ignored when the layout has no item info for the BindingContext.
            if (itemInfoElement != null)
            {
                rawPoints = ListViewItemExtensions.GetRawPoints(itemInfoElement.Element, e.TouchPoint, this.Handler.PlatformView);

                if (e.Action == PointerActions.Pressed)
                {
                    downX = rawPoints.X;
                    downY = rawPoints.Y;
                    this.ListView.DragDropController.HandleTouchInteractions(itemInfoElement, GestureStatus.Started, Point.Zero, new Point(downX, downY));
                }
                else if (e.Action == PointerActions.Moved)
                {
                    // For example, a press at (100, 200) followed by a move to (110, 260) gives an
                    // offset of (10, 60).
                    Point offset = new Point(rawPoints.X - downX, rawPoints.Y - downY);
                    // Only Started passes the item info; Running and Completed pass null.
                    this.ListView.DragDropController.HandleTouchInteractions(null, GestureStatus.Running, offset, rawPoints);
                }
                else if (e.Action == PointerActions.Released || e.Action == PointerActions.Cancelled)
                {
                    // Release and cancel both end the drag in the same way, with zero offset and
                    // position.
                    this.ListView.DragDropController.HandleTouchInteractions(null, GestureStatus.Completed, Point.Zero, Point.Zero);
                }
            }
        }
        #endregion

        private void ProcessTouchListener()
        {
            if (this.ListView.DragStartMode.HasFlag(DragStartMode.OnDragIndicator))
                this.AddTouchListener(this);
            else
                this.RemoveTouchListener(this);
        }
        #endregion
        #region Event handling
        private void ListView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property leave the listener as it is.
            if (e.PropertyName == nameof(SfListView.DragStartMode))
            {
                ProcessTouchListener();
            }
        }
        #endregion
    }
}
