using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents the scroll view that scrolls the rows of the <see cref="SfListView"/>.
    /// </summary>
    internal class ListViewScrollView : ScrollView
    {
        #region Fields

        /// <summary>
        /// The timer after which a scroll that stopped moving is idle.
        /// </summary>
        private readonly IDispatcherTimer idleTimer;

        /// <summary>
        /// Whether the list view itself is scrolling.
        /// </summary>
        private bool isProgrammatic;

        /// <summary>
        /// The scroll offset before the last scroll.
        /// </summary>
        private double lastPosition;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewScrollView"/> class.
        /// </summary>
        internal ListViewScrollView(SfListView listView)
        {
            this.ListView = listView;
            this.Scrolled += this.OnScrolled;
            this.idleTimer = this.Dispatcher.CreateTimer();
            this.idleTimer.Interval = TimeSpan.FromMilliseconds(100);
            this.idleTimer.IsRepeating = false;
            this.idleTimer.Tick += (sender, e) => this.SetScrollState(ScrollState.Idle);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list view that the scroll view serves.
        /// </summary>
        internal SfListView ListView { get; }

        /// <summary>
        /// Gets the scrolling state.
        /// </summary>
        internal ScrollState CurrentScrollState { get; private set; }

        /// <summary>
        /// Gets or sets the scroll offset along the scrolling direction.
        /// </summary>
        internal double ScrollPosition
        {
            get
            {
                return this.Orientation == ScrollOrientation.Horizontal ? this.ScrollX : this.ScrollY;
            }

            set
            {
                var scrollView = (IScrollView)this;
                this.isProgrammatic = true;
                if (this.Orientation == ScrollOrientation.Horizontal)
                {
                    scrollView.HorizontalOffset = value;
                }
                else
                {
                    scrollView.VerticalOffset = value;
                }

                this.isProgrammatic = false;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Measures the rows for the size of the view; the scroll view takes the size it is given.
        /// </summary>
        protected override Size MeasureOverride(double widthConstraint, double heightConstraint)
        {
            var content = this.ListView.VisualContainer as IView;
            var size = content.Measure(widthConstraint, heightConstraint);
            ((Syncfusion.Maui.Core.IParallaxView)this.ListView).ScrollableContentSize = size;
            this.DesiredSize = new Size(double.IsInfinity(widthConstraint) ? size.Width : widthConstraint, double.IsInfinity(heightConstraint) ? size.Height : heightConstraint);
            return this.DesiredSize;
        }

        /// <summary>
        /// Arranges the rows at their extent.
        /// </summary>
        protected override Size ArrangeOverride(Rect bounds)
        {
            base.ArrangeOverride(bounds);
            var content = this.ListView.VisualContainer as IView;
            content.Arrange(new Rect(0, 0, content.DesiredSize.Width, content.DesiredSize.Height));
            return bounds.Size;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Realizes the rows that scrolled into view, and reports the scroll.
        /// </summary>
        private void OnScrolled(object? sender, ScrolledEventArgs e)
        {
            // The undoing of a blocked scroll leaves the offset where it was, and is not reported.
            if (!this.ListView.IsScrollingEnabled && this.ScrollPosition == this.lastPosition)
            {
                return;
            }

            // While scrolling is disabled, a scroll by the user is undone.
            if (!this.ListView.IsScrollingEnabled && !this.isProgrammatic)
            {
                this.ScrollPosition = this.lastPosition;
                return;
            }

            this.lastPosition = this.ScrollPosition;
            this.SetScrollState(this.isProgrammatic ? ScrollState.Programmatic : ScrollState.Dragging);
            this.idleTimer.Stop();
            this.idleTimer.Start();
            this.ListView.CanAutoOnScroll = true;
            this.ListView.VisualContainer?.OnScrollChanged();
            this.ListView.RaiseScrolling(new Syncfusion.Maui.Core.ParallaxScrollingEventArgs(e.ScrollX, e.ScrollY));
        }

        /// <summary>
        /// Sets the scrolling state and raises ScrollStateChanged when it changes.
        /// </summary>
        private void SetScrollState(ScrollState state)
        {
            if (this.CurrentScrollState != state)
            {
                this.CurrentScrollState = state;
                this.ListView.RaiseScrollStateChanged(new ScrollStateChangedEventArgs { ScrollState = state });
            }
        }

        #endregion
    }
}
