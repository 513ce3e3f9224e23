using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents the scroll view that scrolls the rows of the <see cref="SfListView"/>.
    /// </summary>
    internal class ListViewScrollView : ScrollView
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewScrollView"/> class.
        /// </summary>
        internal ListViewScrollView(SfListView listView)
        {
            this.ListView = listView;
            this.Scrolled += this.OnScrolled;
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
                if (this.Orientation == ScrollOrientation.Horizontal)
                {
                    scrollView.HorizontalOffset = value;
                }
                else
                {
                    scrollView.VerticalOffset = value;
                }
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
        /// Realizes the rows that scrolled into view.
        /// </summary>
        private void OnScrolled(object? sender, ScrolledEventArgs e)
        {
            this.ListView.CanAutoOnScroll = true;
            this.ListView.VisualContainer?.OnScrollChanged();
        }

        #endregion
    }
}
