using Syncfusion.Maui.ListView.Helpers;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.GridCommon.ScrollAxis;
using Syncfusion.Maui.Core;

#if WINDOWS
using UIElement = Microsoft.UI.Xaml.UIElement;
using RectangleGeometry = Microsoft.UI.Xaml.Media.RectangleGeometry;
using WRect = Windows.Foundation.Rect;
#elif IOS || MACCATALYST
using UIKit;
using Microsoft.Maui.Platform;
#endif

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents a swipeView used in the SfListView at their the initial stage.
    /// </summary>
    internal class SwipeView : SfContentView, IDisposable
    {

        #region Fields
        private Rect swipeViewClip = Rect.Zero;
        #endregion

        #region Constructor
        public SwipeView(SfListView listView)
        {
            ListView = listView;
            ClipToBounds = true;
            IsVisible = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the owning Syncfusion listview for this SwipeView.
        /// </summary>
        /// <value>It holds the Syncfusion listview value.</value>
        internal SfListView ListView { get; private set; }

        /// <summary>
        /// Gets or sets the datatemplate.
        /// </summary>
        /// <value>The data template for this view.</value>
        internal DataTemplate Template { get; set; }

        /// <summary>
        /// Gets or sets the clip rect for the swipe view.
        /// </summary>
        internal Rect ClipRect
        {
            get
            {
                return swipeViewClip;
            }
            set
            {
                if (value != swipeViewClip)
                {
                    swipeViewClip = value;
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        #region Publics

        /// <summary>
        /// Disposes the resource occupied by the swipeView.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Arranges the swipe view.
        /// </summary>
        /// <param name="item">The listView Item</param>
        /// <param name="canAnimate">Defines the canAnimate.</param>
        internal void LayoutSwipeView(ListViewItem item, bool canAnimate)
        {
            if (ListView == null || ListView.SwipeController == null || ListView.ItemsLayout == null || item.ListViewItemInfo == null)
            {
                return;
            }

            var listView = ListView;
            var itemInfo = item.ListViewItemInfo;
            var layout = listView.ItemsLayout;
            var swipeController = listView.SwipeController;

            var swipeOffset = Math.Abs(itemInfo.SwipeOffset);
            Point itemLocation = swipeController.ItemLocation;
            var index = itemInfo.ItemIndex;
            if (layout is GridLayout gridLayout)
            {
                index = gridLayout.GetRowIndexForItem(itemInfo);
            }
            var line = layout.GetVisibleLineInfo(index);

            double itemWidth = item.Width;

            bool hasStickyGroupHeader = Syncfusion.Maui.ListView.Helpers.SfListViewHelper.HasStickyGroupHeader(listView);

            if (canAnimate)
            {
                if (listView.Orientation == ItemsLayoutOrientation.Vertical)
                {
                    Measure(listView.SwipeOffset, item.Height);

                    if (itemInfo.SwipeOffset > 0)
                    {
                        new Animation((d) =>
                        {
                            Arrange(new Rect(itemLocation.X, itemLocation.Y, d, item.Height));
#pragma warning disable CA1416 // 'ListViewItemExtensions.ApplySwipeViewClip(ListViewItem, bool, VisibleLineInfo?, bool, SwipeView)' is unsupported on: 'ios', 'maccatalyst', 'android', 'tvos'
                            item.ApplySwipeViewClip(true, line, hasStickyGroupHeader, this);
#pragma warning restore CA1416
                        }, (item.X - itemLocation.X), swipeOffset, Easing.CubicInOut).Commit(this, "Animation", rate: 3, length: 100);
                    }
                    else if (itemInfo.SwipeOffset < 0)
                    {
                        new Animation((d) =>
                        {
                            Arrange(new Rect(item.Width + item.X, itemLocation.Y, d, item.Height));
#pragma warning disable CA1416 // 'ListViewItemExtensions.ApplySwipeViewClip(ListViewItem, bool, VisibleLineInfo?, bool, SwipeView)' is unsupported on: 'ios', 'maccatalyst', 'android', 'tvos'
                            item.ApplySwipeViewClip(true, line, hasStickyGroupHeader, this);
#pragma warning restore CA1416
                        }, -item.X + itemLocation.X, swipeOffset, Easing.CubicInOut).Commit(this, "Animation", rate: 3, length: 100);
                    }
                }
                else
                {
                    Measure(itemWidth, listView.SwipeOffset);

                    if (itemInfo.SwipeOffset > 0)
                    {
                        new Animation((d) =>
                        {
                            Arrange(new Rect(itemLocation.X, itemLocation.Y, itemWidth, d));
#pragma warning disable CA1416 // 'ListViewItemExtensions.ApplySwipeViewClip(ListViewItem, bool, VisibleLineInfo?, bool, SwipeView)' is unsupported on: 'ios', 'maccatalyst', 'android', 'tvos'
                            item.ApplySwipeViewClip(false, line, hasStickyGroupHeader, this);
#pragma warning restore CA1416
                        }, (item.Y - itemLocation.Y), swipeOffset, Easing.CubicInOut).Commit(this, "Animation", rate: 3, length: 100);
                    }
                    else if (itemInfo.SwipeOffset < 0)
                    {
                        new Animation((d) =>
                        {
                            Arrange(new Rect(itemLocation.X, item.Height + item.Y, itemWidth, d));
#pragma warning disable CA1416 // 'ListViewItemExtensions.ApplySwipeViewClip(ListViewItem, bool, VisibleLineInfo?, bool, SwipeView)' is unsupported on: 'ios', 'maccatalyst', 'android', 'tvos'
                            item.ApplySwipeViewClip(false, line, hasStickyGroupHeader, this);
#pragma warning restore CA1416
                        }, -item.Y + itemLocation.Y, swipeOffset, Easing.CubicInOut).Commit(this, "Animation", rate: 3, length: 100);
                    }
                }
            }
            else
            {
                if (swipeController.ProgrammaticSwipedItemInfo == null)
                {
                    MeasureSwipeView(item);
                }

                ArrangeSwipeView(item);
            }
        }

        /// <summary>
        /// Arranges the swipe view.
        /// </summary>
        /// <param name="item">The listView Item.</param>
        internal void ArrangeSwipeView(ListViewItem item)
        {
            if (ListView == null || ListView.SwipeController == null || ListView.ItemsLayout == null || item.ListViewItemInfo == null)
            {
                return;
            }

            var listView = ListView;
            var itemInfo = item.ListViewItemInfo;
            var layout = listView.ItemsLayout;
            var swipeController = listView.SwipeController;

            var index = itemInfo.ItemIndex;
            if (layout is GridLayout gridLayout)
            {
                index = gridLayout.GetRowIndexForItem(itemInfo);
            }

            var line = layout.GetVisibleLineInfo(index);

            var hasStickyGroupHeader = Syncfusion.Maui.ListView.Helpers.SfListViewHelper.HasStickyGroupHeader(listView);

            double swipeOffset = itemInfo.SwipeOffset;
            var absoluteSwipeOffset = Math.Abs(swipeOffset);
            Point itemLocation = swipeController.ItemLocation;
            if (listView.Orientation == ItemsLayoutOrientation.Vertical)
            {
                if (swipeOffset > 0)
                {
                    Arrange(new Rect(itemLocation.X, itemLocation.Y, absoluteSwipeOffset, item.Height));
                }
                else if (swipeOffset < 0)
                {
                    Arrange(new Rect(item.Width + swipeOffset + itemLocation.X, itemLocation.Y, absoluteSwipeOffset, item.Height));
                }
                item.ApplySwipeViewClip(true, line, hasStickyGroupHeader, this);
            }
            else
            {
                if (swipeOffset > 0)
                {
                    Arrange(new Rect(itemLocation.X, itemLocation.Y, item.Width, absoluteSwipeOffset));
                }
                else if (swipeOffset < 0)
                {
                    Arrange(new Rect(itemLocation.X, item.Height + swipeOffset + itemLocation.Y, item.Width, absoluteSwipeOffset));
                }
                item.ApplySwipeViewClip(false, line, hasStickyGroupHeader, this);
            }
        }

        /// <summary>
        /// Measures the swipe view.
        /// </summary>
        /// <param name="item">The listView Item.</param>
        internal void MeasureSwipeView(ListViewItem item)
        {
            if (ListView.Orientation == ItemsLayoutOrientation.Vertical)
            {
                if (item.ListViewItemInfo.SwipeOffset > 0)
                {
                    Measure(ListView.SwipeOffset, item.Height);
                }
                else if (item.ListViewItemInfo.SwipeOffset < 0)
                {
                    Measure(ListView.SwipeOffset, item.Height);
                }
            }
            else
            {
                if (item.ListViewItemInfo.SwipeOffset > 0)
                {
                    Measure(item.Width, ListView.SwipeOffset);
                }
                else if (item.ListViewItemInfo.SwipeOffset < 0)
                {
                    Measure(item.Width, ListView.SwipeOffset);
                }
            }
        }

        /// <summary>
        /// Resets view properties.
        /// </summary>
        internal void Reset()
        {
            ClipRect = Rect.Zero;
            IsVisible = false;
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                this.Dispatcher.Dispatch(() =>
                {
                    if (!IsVisible)
                    {
                        Syncfusion.Maui.ListView.Helpers.SfListViewHelper.RemoveChild(this.ListView.VisualContainer, this);
                    }
                });
            }
            else
            {
                Syncfusion.Maui.ListView.Helpers.SfListViewHelper.RemoveChild(this.ListView.VisualContainer, this);
            }
        }

        /// <summary>
        /// Adds the child view.
        /// </summary>
        /// <param name="template">the provided template.</param>
        internal void AddItemChild(DataTemplate template)
        {
            Template = template;
            var content = template.CreateContent();
            if (content is ViewCell cell)
            {
                AddChild(cell.View);
            }
            else
            {
                AddChild((View)content);
            }
        }

        /// <summary>
        /// Adds the child view.
        /// </summary>
        /// <param name="child">The provided view.</param>
        internal void AddChild(View child)
        {
            this.Content = child;
        }

        /// <summary>
        /// Disposing resources used in swipeView.
        /// </summary>
        /// <param name="disposing">Returns true,if dispose called for releasing managed resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ListView = null;
                Template = null;
            }
        }
        #endregion

        #region ChildPropertyChanged method
        /// <inheritdoc/>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "ClipRect")
            {
                ApplyPlatformSwipeViewClip(this);
            }
        }
        private void ApplyPlatformSwipeViewClip(SwipeView view)
        {
            if (view.Handler == null)
                return;

#if WINDOWS

            if (view.ClipRect != Rect.Zero)
            {
                var nativeView = view.Handler.PlatformView as UIElement;
                var geometry = new RectangleGeometry();
                geometry.Rect = new WRect(view.ClipRect.X, view.ClipRect.Y, view.ClipRect.Width, view.ClipRect.Height);
                nativeView!.Clip = geometry;
            }
            else
            {
                var nativeView = view.Handler.PlatformView as UIElement;
                nativeView!.Clip = null;
            }
#endif
        }
        #endregion
    }
}
