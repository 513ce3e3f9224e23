using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Popup;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Joins the properties of the <see cref="SfListView"/> to the parts that show its rows.
    /// </summary>
    public partial class SfListView
    {
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the first changes of the sticky header have been applied.
        /// </summary>
        internal bool IsInitialized { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the rows are to be built anew on the next layout pass.
        /// </summary>
        internal bool IsRefreshLayoutCalled
        {
            get { return this.isRefreshLayoutCalled; }
            set { this.isRefreshLayoutCalled = value; }
        }

        #endregion

        #region Property callbacks

        /// <summary>
        /// Any of the shared properties can change the rows, their sizes or their look: the rows are built anew on the next layout pass.
        /// </summary>
        private static void OnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfListView listView && listView.visualContainer != null)
            {
                listView.visualContainer.InvalidateRows();
            }
        }

        /// <summary>
        /// Moves the current item.
        /// </summary>
        private static void OnCurrentItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfListView)?.SelectionController?.OnCurrentItemChanged();
        }

        /// <summary>
        /// Selects the item set in code.
        /// </summary>
        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfListView)?.SelectionController?.OnSelectedItemChanged(newValue);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Builds the rows anew on the next layout pass; a full refresh also gives them new views.
        /// </summary>
        internal void RefreshView(bool isFullRefresh)
        {
            this.visualContainer?.InvalidateRows(isFullRefresh);
        }

        /// <summary>
        /// Passes a gesture on a row to the events, commands and selection.
        /// </summary>
        internal void HandleTouchInteraction(ListViewItemInfoBase itemInfo, TouchGesture gesture, Point point)
        {
            if (gesture == TouchGesture.Tap)
            {
                var group = this.DataSource?.Groups.Cast<Syncfusion.Maui.DataSource.Group>().FirstOrDefault(item => item.Items.Contains(itemInfo.DataItem));
                this.ItemTapped?.Invoke(this, new ItemTappedEventArgs(group!, itemInfo.DataItem, itemInfo.ItemIndex - this.ItemsLayout.GetRowCountAheadOfItems()));
                ExecuteCommand(this.TapCommand, this.TapCommandParameter ?? itemInfo.DataItem);
            }
            else if (gesture == TouchGesture.DoubleTap)
            {
                this.ItemDoubleTapped?.Invoke(this, new ItemDoubleTappedEventArgs { ItemType = itemInfo.ItemType, DataItem = itemInfo.DataItem, Position = point });
            }
            else
            {
                this.ItemLongPress?.Invoke(this, new ItemLongPressEventArgs { ItemType = itemInfo.ItemType, DataItem = itemInfo.DataItem, Position = point });
                ExecuteCommand(this.LongPressCommand, this.LongPressCommandParameter ?? itemInfo.DataItem);
            }

            if (itemInfo.ItemType == ItemType.GroupHeader && gesture == TouchGesture.Tap && this.AllowGroupExpandCollapse)
            {
                this.ExpandOrCollapseGroup((Syncfusion.Maui.DataSource.Group)itemInfo.DataItem);
            }

            // Multiple selection takes a tap where a double tap is set, as the SelectionGesture remarks say.
            var selectionGesture = this.SelectionMode == SelectionMode.Multiple && this.SelectionGesture == TouchGesture.DoubleTap ? TouchGesture.Tap : this.SelectionGesture;
            if (itemInfo.ItemType == ItemType.Item && gesture == selectionGesture)
            {
                this.SelectionController.IsInKeyFocus = false;
                this.SelectionController.SelectItem(itemInfo.DataItem);
            }
        }

        /// <summary>
        /// Raises the <see cref="ScrollStateChanged"/> event.
        /// </summary>
        internal void RaiseScrollStateChanged(ScrollStateChangedEventArgs args)
        {
            this.ScrollStateChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Raises the parallax host's Scrolling event.
        /// </summary>
        internal void RaiseScrolling(ParallaxScrollingEventArgs args)
        {
            this.Scrolling?.Invoke(this, args);
        }

        /// <summary>
        /// Raises the <see cref="QueryItemSize"/> event.
        /// </summary>
        internal void RaiseQueryItemSize(QueryItemSizeEventArgs args)
        {
            this.QueryItemSize?.Invoke(this, args);
        }

        /// <summary>
        /// Raises the <see cref="ItemDragging"/> event.
        /// </summary>
        internal void RaiseItemDragging(ItemDraggingEventArgs args)
        {
            this.ItemDragging?.Invoke(this, args);
        }

        /// <summary>
        /// Raises the <see cref="SelectionChanging"/> event.
        /// </summary>
        internal void RaiseSelectionChanging(ItemSelectionChangingEventArgs args)
        {
            this.SelectionChanging?.Invoke(this, args);
        }

        /// <summary>
        /// Raises the <see cref="SelectionChanged"/> event, then executes the <see cref="SelectionChangedCommand"/>.
        /// </summary>
        internal void RaiseSelectionChanged(ItemSelectionChangedEventArgs args)
        {
            this.SelectionChanged?.Invoke(this, args);
            ExecuteCommand(this.SelectionChangedCommand, this.SelectionChangedCommandParameter);
        }

        /// <summary>
        /// Works out, from the border settings, the insets of the borders (their margins, mirrored from right to left) and of the content inside them.
        /// </summary>
        internal void UpdateItemPaddings()
        {
            Thickness Mirror(Thickness thickness) => this.isRTL ? new Thickness(thickness.Right, thickness.Top, thickness.Left, thickness.Bottom) : thickness;
            var margin = Mirror(this.ItemBorderMargin);
            var thickness = Mirror(this.ItemBorderThickness);
            this.ItemBorderPadding = margin;
            this.ItemPadding = new Thickness(margin.Left + thickness.Left, margin.Top + thickness.Top, margin.Right + thickness.Right, margin.Bottom + thickness.Bottom);
            this.GroupHeaderBorderPadding = Mirror(this.GroupHeaderBorderMargin);
        }

        /// <summary>
        /// Raises the <see cref="ItemRightTapped"/> event.
        /// </summary>
        internal void RaiseItemRightTapped(ItemRightTappedEventArgs args)
        {
            this.ItemRightTapped?.Invoke(this, args);
            ExecuteCommand(this.RightTapCommand, this.RightTapCommandParameter ?? args.DataItem);
        }

        /// <summary>
        /// Raises the <see cref="SwipeStarting"/> event.
        /// </summary>
        internal void RaiseSwipeStartedEvent(SwipeStartingEventArgs args)
        {
            this.SwipeStarting?.Invoke(this, args);
        }

        /// <summary>
        /// Raises the <see cref="Swiping"/> event.
        /// </summary>
        internal void RaiseSwipingEvent(SwipingEventArgs args)
        {
            this.Swiping?.Invoke(this, args);
        }

        /// <summary>
        /// Raises the <see cref="SwipeEnded"/> event.
        /// </summary>
        internal void RaiseSwipeEndedEvent(SwipeEndedEventArgs args)
        {
            this.SwipeEnded?.Invoke(this, args);
        }

        /// <summary>
        /// Raises the <see cref="SwipeReset"/> event.
        /// </summary>
        internal void RaiseResetSwipeEvent(ResetSwipeEventArgs args)
        {
            this.SwipeReset?.Invoke(this, args);
        }

        /// <summary>
        /// Raises the <see cref="ItemAppearing"/> event for a data row that came into view.
        /// </summary>
        internal void RaiseItemAppearing(ListViewItemInfoBase itemInfo)
        {
            if (this.HasItemAppearingSubscribers && (itemInfo.ItemType == ItemType.Item || itemInfo.ItemType == ItemType.GroupHeader))
            {
                this.ItemAppearing!.Invoke(this, new ItemAppearingEventArgs { DataItem = itemInfo.DataItem });
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemDisappearing"/> event for a data row that left the view.
        /// </summary>
        internal void RaiseItemDisappearing(ListViewItemInfoBase itemInfo)
        {
            if (this.HasItemDisappearingSubscribers && (itemInfo.ItemType == ItemType.Item || itemInfo.ItemType == ItemType.GroupHeader))
            {
                this.ItemDisappearing!.Invoke(this, new ItemDisappearingEventArgs { DataItem = itemInfo.DataItem });
            }
        }

        /// <summary>
        /// Raises the <see cref="Loaded"/> event.
        /// </summary>
        internal void RaiseLoaded()
        {
            this.Loaded?.Invoke(this, new ListViewLoadedEventArgs());
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Scrolls the view to an offset, kept within the content.
        /// </summary>
        public void ScrollTo(double position, bool disableAnimation, bool canClampOffset)
        {
            if (this.visualContainer == null)
            {
                return;
            }

            var axis = this.visualContainer.ScrollRows;
            this.scrollView.ScrollPosition = canClampOffset ? Math.Clamp(position, 0, Math.Max(0, axis.TotalExtent - axis.ViewSize)) : position;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Applies the changes of the properties that the parts hold themselves.
        /// </summary>
        protected override void OnPropertyChanged(string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(this.ItemsSource))
            {
                this.DataSource = new Syncfusion.Maui.DataSource.DataSource(this.ItemsSource);
            }
            else if (propertyName == nameof(this.ItemsLayout) && this.ItemsLayout != null)
            {
                this.ItemsLayout.ListView = this;
            }
            else if (propertyName == nameof(this.Orientation) && this.scrollView != null)
            {
                this.scrollView.Orientation = this.Orientation == ItemsLayoutOrientation.Vertical ? ScrollOrientation.Vertical : ScrollOrientation.Horizontal;
            }
            else if (propertyName == nameof(this.SelectionMode) && this.SelectedItems.Count > (this.SelectionMode == SelectionMode.Single ? 1 : this.SelectionMode == SelectionMode.None ? 0 : int.MaxValue))
            {
                var selectedItem = this.SelectionMode == SelectionMode.Single ? this.SelectedItems.Last() : null!;
                this.SelectedItem = selectedItem;
                this.SelectionController.OnSelectedItemChanged(selectedItem);
            }
            else if (propertyName == nameof(this.StartSwipeTemplate) && this.StartSwipeTemplate is not DataTemplateSelector && this.StartSwipeTemplate != null)
            {
                this.SwipeController.StartSwipeView!.AddItemChild(this.StartSwipeTemplate);
            }
            else if (propertyName == nameof(this.EndSwipeTemplate) && this.EndSwipeTemplate is not DataTemplateSelector && this.EndSwipeTemplate != null)
            {
                this.SwipeController.EndSwipeView!.AddItemChild(this.EndSwipeTemplate);
            }
            else if (propertyName == nameof(this.FlowDirection))
            {
                this.isRTL = this.FlowDirection == FlowDirection.RightToLeft;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the defaults that the rows need: an empty selection, a linear layout and the sizes of the rows.
        /// </summary>
        private void InitializeBindingProperties()
        {
            this.SelectedItems = new ObservableCollection<object>();
            this.ItemsLayout = new LinearLayout();
            this.ItemSize = 56;
            this.HeaderSize = 40;
            this.FooterSize = 40;
            this.GroupHeaderSize = 36;
            this.SetDynamicResource(SelectionBackgroundProperty, "SfListViewFocusedListViewItemBackground");
        }

        /// <summary>
        /// Creates and joins the parts: the load more data, the generator, the controllers, the scroll view and its container.
        /// </summary>
        private void InitializeListView()
        {
            this.LoadMoreData = new LoadMoreData();
            this.ItemGenerator = new ItemsGenerator(this);
            this.SelectionController = new SelectionController(this);
            this.DragDropController = new DragDropController();
            this.SwipeController = new SwipeController(this) { StartSwipeView = new SwipeView(this), EndSwipeView = new SwipeView(this) };
            this.autoScroller = new AutoScroller(this);
            this.scrollView = new ListViewScrollView(this);
            this.VisualContainer = new VisualContainer(this, this.scrollView);
            this.scrollView.Content = this.VisualContainer;
            this.Children.Add(this.scrollView);
        }

        /// <summary>
        /// Listens to a new data source and builds the rows from it.
        /// </summary>
        private void OnDataSourceChanged(Syncfusion.Maui.DataSource.DataSource oldValue, Syncfusion.Maui.DataSource.DataSource newValue)
        {
            if (oldValue != null)
            {
                oldValue.DisplayItemsChanged -= this.OnDisplayItemsChanged;
                oldValue.Dispose();
            }

            if (newValue != null)
            {
                newValue.DisplayItemsChanged += this.OnDisplayItemsChanged;
            }

            this.RefreshView(this.ItemsSourceChangeCachingStrategy == ItemsSourceChangeCachingStrategy.Replace);
        }

        /// <summary>
        /// Builds the rows anew when the display items change.
        /// </summary>
        private void OnDisplayItemsChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.CanMaintainScrollPosition)
            {
                this.InitializeScrollPositionStrategy();
            }

            this.visualContainer?.InvalidateRows();
        }

        /// <summary>
        /// Collapses an expanded group or expands a collapsed one, unless a handler of the changing event cancels it.
        /// </summary>
        private void ExpandOrCollapseGroup(Syncfusion.Maui.DataSource.Group group)
        {
            bool isExpanding = !group.IsExpanded;
            var changingArgs = new GroupExpandCollapseChangingEventArgs { Group = group };
            (isExpanding ? this.GroupExpanding : this.GroupCollapsing)?.Invoke(this, changingArgs);
            if (changingArgs.Cancel)
            {
                return;
            }

            this.SuspendForExpandCollapse = true;
            if (isExpanding)
            {
                this.DataSource.ExpandGroup(group);
            }
            else
            {
                this.DataSource.CollapseGroup(group);
            }

            this.SuspendForExpandCollapse = false;
            (isExpanding ? this.GroupExpanded : this.GroupCollapsed)?.Invoke(this, new GroupExpandCollapseChangedEventArgs { Group = group });
        }

        /// <summary>
        /// Shows or hides the scroll bars.
        /// </summary>
        private void NativeSetScrollBarVisibility(ScrollBarVisibility visibility)
        {
            if (this.scrollView != null)
            {
                this.scrollView.VerticalScrollBarVisibility = visibility;
                this.scrollView.HorizontalScrollBarVisibility = visibility;
            }
        }

        /// <summary>
        /// Keeps the first row in view where it is when items are inserted above it.
        /// </summary>
        private void InitializeScrollPositionStrategy()
        {
            this.visualContainer?.KeepFirstVisibleRow();
        }

        /// <summary>
        /// Opens the filtering popup.
        /// </summary>
        private void OnShowFilteringUI(object parameter)
        {
            if (this.FilteringUITemplate == null || this.filteringPopup != null)
            {
                return;
            }

            this.filterOverlay = new Grid { BackgroundColor = Color.FromArgb("#52000000") };
            this.filterOverlay.AddGestureListener(new FilterOverlayTapListener(this));
            this.filteringPopup = new SfPopup { HeaderTitle = this.FilteringUITitle, ContentTemplate = this.FilteringUITemplate, BindingContext = this };
            this.filteringPopup.Closed += this.OnFilteringPopupClosed;
            this.Children.Add(this.filterOverlay);
            this.Children.Add(this.filteringPopup);
            this.filteringPopup.Show();
        }

        /// <summary>
        /// Removes the overlay and the filtering popup once the popup is closed.
        /// </summary>
        private void OnFilteringPopupClosed(object? sender, EventArgs e)
        {
            this.Children.Remove(this.filteringPopup!);
            this.Children.Remove(this.filterOverlay!);
            this.filteringPopup!.Closed -= this.OnFilteringPopupClosed;
            this.filteringPopup = null;
            this.filterOverlay = null;
        }

        /// <summary>
        /// Executes a command when its CanExecute allows.
        /// </summary>
        internal static void ExecuteCommand(System.Windows.Input.ICommand? command, object? parameter)
        {
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }

        /// <summary>
        /// Follows a change of whether a command can execute; CanExecute is asked at each gesture, so nothing is kept to update.
        /// </summary>
        private void OnCommandCanExecuteChanged(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Notes the modifier keys and moves or selects the current item.
        /// </summary>
        void IKeyboardListener.OnKeyDown(KeyEventArgs args)
        {
            this.IsCtrlKeyPressed = args.IsCtrlKeyPressed;
            this.IsShiftKeyPressed = args.IsShiftKeyPressed;
            this.SelectionController?.HandleKeyDown(args);
        }

        /// <summary>
        /// Notes that the modifier keys are released.
        /// </summary>
        void IKeyboardListener.OnKeyUp(KeyEventArgs args)
        {
            this.IsCtrlKeyPressed = args.IsCtrlKeyPressed;
            this.IsShiftKeyPressed = args.IsShiftKeyPressed;
        }

        #endregion

        #region FilterOverlayTapListener

        /// <summary>
        /// Closes the filtering popup when the overlay around it is tapped.
        /// </summary>
        private class FilterOverlayTapListener : ITapGestureListener
        {
            /// <summary>
            /// The list view whose popup is closed.
            /// </summary>
            private readonly SfListView listView;

            /// <summary>
            /// Initializes a new instance of the <see cref="FilterOverlayTapListener"/> class.
            /// </summary>
            internal FilterOverlayTapListener(SfListView listView)
            {
                this.listView = listView;
            }

            /// <summary>
            /// Closes the filtering popup.
            /// </summary>
            public void OnTap(TapEventArgs e)
            {
                this.listView.filteringPopup?.Dismiss();
            }

            /// <summary>
            /// Takes every tap on the overlay.
            /// </summary>
            public void ShouldHandleTap(object? view)
            {
            }
        }

        #endregion
    }
}
