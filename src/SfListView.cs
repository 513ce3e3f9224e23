using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Core.Localization;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.DataSource.Extensions;
using Syncfusion.Maui.GridCommon.ScrollAxis;
using Syncfusion.Maui.ListView.Helpers;
using Syncfusion.Maui.Themes;
using Microsoft.Maui;
using Microsoft.Maui.Accessibility;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Thickness = Microsoft.Maui.Thickness;
using Syncfusion.Maui.Popup;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents a <see cref="SfListView"></see> which displays the collection of data items in a vertical or horizontal layout.
    /// </summary>
    [Microsoft.Maui.Controls.Internals.Preserve(AllMembers = true)]
    [DesignTimeVisible(true)]
    public partial class SfListView : SfView, IKeyboardListener, IPullToRefresh, IParentThemeElement, IParallaxView
    {
        #region Fields

        internal const string SelectedItemBackground = "SelectionBackground";
        internal const string FocusedItemBorder = "CurrentItem";

        internal bool IsItemsSourceChanging;

        internal ListViewScrollView scrollView;

        internal bool CanAutoOnScroll;

        internal bool IsHorizontalRTLViewLoaded;

        internal bool isRTL;

        internal bool IsNativeScrollViewLoaded;

        internal bool IsInDisposing;

        internal double AvailableWidth;

        internal double AvailableHeight;

        internal bool SuspendForExpandCollapse;

        internal bool IsRenderSizeSet;

        internal bool CanRaiseLoaded;

        internal LoadMoreData LoadMoreData;

        private VisualContainer? visualContainer;

        private int stickyChangingCounter;

        private bool collectionChangedEventWired;

        private bool isViewLoaded;

        private DragDropController? dragDropController;

        private Size scrollableContentSize;

        private AutoScroller autoScroller;

        private bool isRefreshLayoutCalled;

        private Thickness itemPadding;

        private Thickness itemBorderPadding;

        private Thickness groupHeaderBorderPadding;

        private Element? lastParent;

        private SfPopup? filteringPopup;

        private Grid? filterOverlay;

        private ICommand? showFilteringUICommand;

        /// <summary>
        /// The actual visual
        /// </summary>
        private IVisual actualVisual = VisualMarker.Default;

        /// <summary>
        /// Reference equality makes two distinct item objects tracked separately even when Equals
        /// says they match. Lookups stay independent of any Equals or GetHashCode override on the
        /// data type.
        /// </summary>
        private HashSet<object> selectedItemsHashSet = new(ReferenceEqualityComparer.Instance);
        private double minimumWidth = 300;
        private double minimumHeight = 300;

        /// <summary>
        /// A fast lookup set that uses reference equality to track selected items.
        /// </summary>
        private HashSet<object> selectedItemsLookup = new(ReferenceEqualityComparer.Instance);

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SfListView"/> class.
        /// </summary>
        public SfListView()
        {
            TelemetryHelper.LogTelemetry(this, typeof(SfListView), default(TelemetryComponentName), false, string.Empty, "ESUISDK");
            // Bindable defaults are set up before the list view internals are created, so
            // initialization sees the bindable values.
            this.InitializeBindingProperties();
            this.InitializeListView();
            // The control listens to its own keyboard events, which the Ctrl and Shift flags
            // depend on.
            this.AddKeyboardListener(this);
            LocalizationResourceAccessor.InitializeDefaultResource("Syncfusion.Maui.ListView.Resources.SfListView", typeof(SfListView));
            // Theme resources are registered here, before the dynamic resources below refer to
            // their keys.
            ThemeElement.InitializeThemeResources(this, "SfListViewTheme");

            // These dynamic resources tie the colors and focus border to theme keys, so a theme
            // switch updates them. A value set locally later replaces the resource link for that
            // property.
            this.SetDynamicResource(ItemBorderColorProperty, "SfListViewNormalItemBorderColor");
            this.SetDynamicResource(FocusBorderColorProperty, "SfListViewFocusedListViewItemStroke");
            this.SetDynamicResource(FocusBorderThicknessProperty, "SfListViewFocusedListViewItemStrokeThickness");
            this.SetDynamicResource(MouseHoverColorProperty, "SfListViewHoverListViewItemBackground");
            this.SetDynamicResource(RippleColorProperty, "SfListViewItemRippleBackground");
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a request is made to start a swipe.
        /// </summary>
        public event EventHandler<SwipeStartingEventArgs>? SwipeStarting;

        /// <summary>
        /// Occurs when a swipe is currently being received by the <see cref="SfListView"/>.
        /// </summary>
        public event EventHandler<SwipingEventArgs>? Swiping;

        /// <summary>
        /// Occurs when the swipe is ended.
        /// </summary>
        public event EventHandler<SwipeEndedEventArgs>? SwipeEnded;

        /// <summary>
        /// Occurs when the currently active swipe item is reset.
        /// </summary>
        public event EventHandler<ResetSwipeEventArgs>? SwipeReset;

        /// <summary>
        /// Occurs when a particular item is tapped with the list of <see cref="ListView"/> items. 
        /// </summary>
        public event EventHandler<ItemTappedEventArgs>? ItemTapped;

        /// <summary>
        /// Occurs when a particular item is right tapped with the list of <see cref="ListView"/> items. 
        /// </summary>
        public event EventHandler<ItemRightTappedEventArgs>? ItemRightTapped;

        /// <summary>
        /// Occurs when a particular item is double tapped with the list of <see cref="ListView"/> items. 
        /// </summary>
        public event EventHandler<ItemDoubleTappedEventArgs>? ItemDoubleTapped;

        /// <summary>
        /// Occurs when a particular item is long pressed with the list of <see cref="ListView"/> items.
        /// </summary>
        public event EventHandler<ItemLongPressEventArgs>? ItemLongPress;

        /// <summary>
        /// Occurs when an item appears in the list of <see cref="ListView"/> items. 
        /// </summary>
        public event EventHandler<ItemAppearingEventArgs>? ItemAppearing;

        /// <summary>
        /// Occurs when an item disappears in the list of <see cref="ListView"/> items. 
        /// </summary>
        public event EventHandler<ItemDisappearingEventArgs>? ItemDisappearing;

        /// <summary>
        /// Occurs when the selection state of an item is changed. 
        /// </summary>
        public event EventHandler<ItemSelectionChangedEventArgs>? SelectionChanged;

        /// <summary>
        /// Occurs when the selection state of an item is changing. 
        /// </summary>
        public event EventHandler<ItemSelectionChangingEventArgs>? SelectionChanging;

        /// <summary>
        /// Occurs when the group is expanding.
        /// </summary>
        public event EventHandler<GroupExpandCollapseChangingEventArgs>? GroupExpanding;

        /// <summary>
        /// Occurs when the group is collapsing.
        /// </summary>
        public event EventHandler<GroupExpandCollapseChangingEventArgs>? GroupCollapsing;

        /// <summary>
        /// Occurs when the group is expanded. 
        /// </summary>
        public event EventHandler<GroupExpandCollapseChangedEventArgs>? GroupExpanded;

        /// <summary>
        /// Occurs when the group is collapsed. 
        /// </summary>
        public event EventHandler<GroupExpandCollapseChangedEventArgs>? GroupCollapsed;

        /// <summary>
        /// Occurs when [query item size].
        /// </summary>
        public event EventHandler<QueryItemSizeEventArgs>? QueryItemSize;

        /// <summary>
        /// Occurs when [scroll state changed].
        /// </summary>
        public event EventHandler<ScrollStateChangedEventArgs>? ScrollStateChanged;

        /// <summary>
        /// Occurs when the scroller is moving.
        /// </summary>
        private event EventHandler<ParallaxScrollingEventArgs>? Scrolling;

        /// <summary>
        /// Occurs when the <see cref="SfListView"/> is loaded. 
        /// </summary>
        public event EventHandler<ListViewLoadedEventArgs>? Loaded;

        /// <summary>
        /// Occurs while dragging an item.
        /// </summary>
        public event EventHandler<ItemDraggingEventArgs>? ItemDragging;

        /// <summary>
        /// The explicit interface event forwards to the private Scrolling event. Handlers can be
        /// added only through IParallaxView.
        /// </summary>
        event EventHandler<ParallaxScrollingEventArgs>? IParallaxView.Scrolling
        {
            add { Scrolling += value; }
            remove { Scrolling -= value; }
        }

        #endregion

        #region Bindable Properties

        #region Appearance properties

        #region FilteringUITitle property

        /// <summary>
        /// The DependencyProperty for the <see cref="FilteringUITitle"/> property.
        /// </summary>
        public static readonly BindableProperty FilteringUITitleProperty =
            BindableProperty.Create(nameof(FilteringUITitle),
                typeof(string),
                typeof(SfListView),
                default(string),
                propertyChanged: OnPropertyChanged);

        public string FilteringUITitle
        {
            get
            {
                return (string)this.GetValue(FilteringUITitleProperty);
            }
            set
            {
                this.SetValue(FilteringUITitleProperty, value);
            }
        }
        #endregion

        #region ShowItemBorder property

        /// <summary>
        /// The DependencyProperty for the <see cref="ShowItemBorder"/> property.
        /// </summary>
        public static readonly BindableProperty ShowItemBorderProperty =
            BindableProperty.Create(nameof(ShowItemBorder),
                typeof(bool),
                typeof(SfListView),
                defaultValue: false,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether a border should be drawn around each item within a list.
        /// </summary>
        public bool ShowItemBorder
        {
            get
            {
                return (bool)GetValue(ShowItemBorderProperty);
            }

            set
            {
                SetValue(ShowItemBorderProperty, value);
            }
        }
        #endregion

        #region ItemBorderThickness property

        /// <summary>
        /// The DependencyProperty for the <see cref="ItemBorderThickness"/> property.
        /// </summary>
        public static readonly BindableProperty ItemBorderThicknessProperty =
            BindableProperty.Create(nameof(ItemBorderThickness),
                typeof(Thickness),
                typeof(SfListView),
                defaultValue: new Thickness(1),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the thickness of the item border.
        /// </summary>
        public Thickness ItemBorderThickness
        {
            get
            {
                return (Thickness)GetValue(ItemBorderThicknessProperty);
            }

            set
            {
                SetValue(ItemBorderThicknessProperty, value);
            }
        }
        #endregion

        #region EnableFadeOnScroll property

        /// <summary>
        /// Backing store for EnableFadeOnScroll, which defaults to false. Changes go through the
        /// shared OnPropertyChanged handler.
        /// </summary>
        public static readonly BindableProperty EnableFadeOnScrollProperty =
            BindableProperty.Create(nameof(EnableFadeOnScroll),
                typeof(bool),
                typeof(SfListView),
                false,
                propertyChanged: OnPropertyChanged);

        public bool EnableFadeOnScroll
        {
            get { return (bool)GetValue(EnableFadeOnScrollProperty); }
            set { SetValue(EnableFadeOnScrollProperty, value); }
        }

        #endregion

        #region ItemBorderColor property

        /// <summary>
        /// The DependencyProperty for the <see cref="ItemBorderColor"/> property. 
        /// </summary>
        public static readonly BindableProperty ItemBorderColorProperty =
            BindableProperty.Create(nameof(ItemBorderColor),
                typeof(Color),
                typeof(SfListView),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the color used to paint the item border.
        /// </summary>
        public Color ItemBorderColor
        {
            get
            {
                return (Color)GetValue(ItemBorderColorProperty);
            }

            set
            {
                SetValue(ItemBorderColorProperty, value);
            }
        }
        #endregion

        #region ItemBorderRadius property

        /// <summary>
        /// The DependencyProperty for the <see cref="ItemBorderRadius"/> property.
        /// </summary>
        public static readonly BindableProperty ItemBorderRadiusProperty =
            BindableProperty.Create(nameof(ItemBorderRadius),
                typeof(CornerRadius),
                typeof(SfListView),
                new CornerRadius(0, 0, 0, 0),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the corner radius of the item border.
        /// </summary>
        public CornerRadius ItemBorderRadius
        {
            get
            {
                return (CornerRadius)GetValue(ItemBorderRadiusProperty);
            }

            set
            {
                SetValue(ItemBorderRadiusProperty, value);
            }
        }
        #endregion

        #region ShowItemSeparator property

        /// <summary>
        /// The DependencyProperty for the <see cref="ShowItemSeparator"/> property.
        /// </summary>
        public static readonly BindableProperty ShowItemSeparatorProperty =
            BindableProperty.Create(nameof(ShowItemSeparator),
                typeof(bool),
                typeof(SfListView),
                defaultValue: false,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether a separator should be drawn between each item within a list.
        /// </summary>
        public bool ShowItemSeparator
        {
            get
            {
                return (bool)GetValue(ShowItemSeparatorProperty);
            }

            set
            {
                SetValue(ShowItemSeparatorProperty, value);
            }
        }
        #endregion

        #region ItemSeparatorColor property

        /// <summary>
        /// The DependencyProperty for the <see cref="ItemSeparatorColor"/> property.
        /// </summary>
        public static readonly BindableProperty ItemSeparatorColorProperty =
            BindableProperty.Create(nameof(ItemSeparatorColor),
                typeof(Color),
                typeof(SfListView),
                default(Color),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the color used to paint a separator between items.
        /// </summary>
        public Color ItemSeparatorColor
        {
            get
            {
                return (Color)GetValue(ItemSeparatorColorProperty);
            }

            set
            {
                SetValue(ItemSeparatorColorProperty, value);
            }
        }

        #endregion

        #region ItemSeparatorThickness property

        /// <summary>
        /// The DependencyProperty for the <see cref="ItemSeparatorThickness"/> property.
        /// </summary>
        public static readonly BindableProperty ItemSeparatorThicknessProperty =
            BindableProperty.Create(nameof(ItemSeparatorThickness),
                typeof(double),
                typeof(SfListView),
                1d,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the thickness of the item separator.
        /// </summary>
        public double ItemSeparatorThickness
        {
            get
            {
                return (double)GetValue(ItemSeparatorThicknessProperty);
            }

            set
            {
                SetValue(ItemSeparatorThicknessProperty, value);
            }
        }

        #endregion

        #region ItemSeparatorMargin property

        /// <summary>
        /// The DependencyProperty for the <see cref="ItemSeparatorMargin"/> property.
        /// </summary>
        public static readonly BindableProperty ItemSeparatorMarginProperty =
            BindableProperty.Create(nameof(ItemSeparatorMargin),
                typeof(Thickness),
                typeof(SfListView),
                default(Thickness),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the margin of the item separator.
        /// </summary>
        public Thickness ItemSeparatorMargin
        {
            get
            {
                return (Thickness)GetValue(ItemSeparatorMarginProperty);
            }

            set
            {
                SetValue(ItemSeparatorMarginProperty, value);
            }
        }

        #endregion

        #region ShowGroupItemSeparator property

        /// <summary>
        /// The DependencyProperty for the <see cref="ShowGroupItemSeparator"/> property.
        /// </summary>
        public static readonly BindableProperty ShowGroupItemSeparatorProperty =
            BindableProperty.Create(nameof(ShowGroupItemSeparator),
                typeof(bool),
                typeof(SfListView),
                false,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether a separator should be drawn between each item in a group within a list.
        /// </summary>
        public bool ShowGroupItemSeparator
        {
            get
            {
                return (bool)GetValue(ShowGroupItemSeparatorProperty);
            }

            set
            {
                SetValue(ShowGroupItemSeparatorProperty, value);
            }
        }
        #endregion

        #region GroupItemSeparatorColor Property

        /// <summary>
        /// The DependencyProperty for the <see cref="GroupItemSeparatorColor"/> property.
        /// </summary>
        public static readonly BindableProperty GroupItemSeparatorColorProperty =
            BindableProperty.Create(nameof(GroupItemSeparatorColor),
                typeof(Color),
                typeof(SfListView),
                default(Color),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the color used to paint a separator between items in a group.
        /// </summary>
        /// <remarks> This property enable the <seealso cref="ShowGroupItemSeparator"/> property. </remarks>
        public Color GroupItemSeparatorColor
        {
            get
            {
                // When no group separator color is set, the getter falls back to
                // ItemSeparatorColor. Group separators then match item separators until a color is
                // set.
                return (Color)GetValue(GroupItemSeparatorColorProperty) ?? this.ItemSeparatorColor;
            }

            set
            {
                SetValue(GroupItemSeparatorColorProperty, value);
            }
        }

        #endregion

        #region GroupItemSeparatorThickness property

        /// <summary>
        /// The DependencyProperty for the <see cref="GroupItemSeparatorThickness"/> property.
        /// </summary>
        public static readonly BindableProperty GroupItemSeparatorThicknessProperty =
            BindableProperty.Create(nameof(GroupItemSeparatorThickness),
                typeof(double?),
                typeof(SfListView),
                null,
               coerceValue: CoerceGroupItemSeparatorThickness,
               propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the thickness of the item separator.
        /// </summary>
        public double GroupItemSeparatorThickness
        {
            get
            {
                // The stored value stays null until set. Until then the getter returns
                // ItemSeparatorThickness, so group separators follow the item separator thickness.
                return ((double?)GetValue(GroupItemSeparatorThicknessProperty)) ?? this.ItemSeparatorThickness;
            }

            set
            {
                SetValue(GroupItemSeparatorThicknessProperty, value);
            }
        }

        /// <summary>
        /// Coerces the group item separator thickness value.
        /// </summary> 
        private static object? CoerceGroupItemSeparatorThickness(BindableObject d, object value)
        {
            // The value is returned unchanged. Null is allowed through, so the getter fallback to
            // ItemSeparatorThickness keeps working.
            return value;
        }

        #endregion

        #region GroupItemSeparatorMargin property

        /// <summary>
        /// The DependencyProperty for the <see cref="GroupItemSeparatorMargin"/> property.
        /// </summary>
        public static readonly BindableProperty GroupItemSeparatorMarginProperty =
            BindableProperty.Create(nameof(GroupItemSeparatorMargin),
                typeof(Thickness),
                typeof(SfListView),
                default(Thickness),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the margin of the item separator.
        /// </summary>
        public Thickness GroupItemSeparatorMargin
        {
            get
            {
                return (Thickness)GetValue(GroupItemSeparatorMarginProperty);
            }

            set
            {
                SetValue(GroupItemSeparatorMarginProperty, value);
            }
        }

        #endregion

        #region ItemBorderMargin Property

        /// <summary>            
        /// The DependencyProperty for the <see cref="ItemBorderMargin"/> property.            
        /// </summary>            
        public static readonly BindableProperty ItemBorderMarginProperty =
            BindableProperty.Create(nameof(ItemBorderMargin),
                typeof(Thickness),
                typeof(SfListView),
                default(Thickness),
                propertyChanged: OnPropertyChanged);

        /// <summary>            
        /// Gets or sets the item border margin.             
        /// </summary>            
        public Thickness ItemBorderMargin
        {
            get { return (Thickness)GetValue(ItemBorderMarginProperty); }
            set { SetValue(ItemBorderMarginProperty, value); }
        }
        #endregion

        #region ShowGroupHeaderBorder property

        /// <summary>
        /// The DependencyProperty for the <see cref="ShowGroupHeaderBorder"/> property. 
        /// </summary>
        public static readonly BindableProperty ShowGroupHeaderBorderProperty =
            BindableProperty.Create(nameof(ShowGroupHeaderBorder),
                typeof(bool),
                typeof(SfListView),
                defaultValue: false,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether a border should be drawn around the group header item within a list.
        /// </summary>
        public bool ShowGroupHeaderBorder
        {
            get
            {
                return (bool)GetValue(ShowGroupHeaderBorderProperty);
            }

            set
            {
                SetValue(ShowGroupHeaderBorderProperty, value);
            }
        }

        #endregion

        #region GroupHeaderBorderColor property

        /// <summary>
        /// The DependencyProperty for the <see cref="GroupHeaderBorderColor"/> property. 
        /// </summary>
        public static readonly BindableProperty GroupHeaderBorderColorProperty =
            BindableProperty.Create(nameof(GroupHeaderBorderColor),
                typeof(Color),
                typeof(SfListView),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the color used to paint the group header border.
        /// </summary>
        public Color GroupHeaderBorderColor
        {
            get
            {
                return (Color)GetValue(GroupHeaderBorderColorProperty);
            }

            set
            {
                SetValue(GroupHeaderBorderColorProperty, value);
            }
        }
        #endregion

        #region GroupHeaderBorderThickness property

        /// <summary>
        /// The DependencyProperty for the <see cref="GroupHeaderBorderThickness"/> property. 
        /// </summary>
        public static readonly BindableProperty GroupHeaderBorderThicknessProperty =
            BindableProperty.Create(nameof(GroupHeaderBorderThickness),
                typeof(Thickness),
                typeof(SfListView),
                defaultValue: new Thickness(1),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the thickness of the group header border.
        /// </summary>
        public Thickness GroupHeaderBorderThickness
        {
            get
            {
                return (Thickness)GetValue(GroupHeaderBorderThicknessProperty);
            }

            set
            {
                SetValue(GroupHeaderBorderThicknessProperty, value);
            }
        }
        #endregion

        #region GroupHeaderBorderRadius property

        /// <summary>
        /// The DependencyProperty for the <see cref="GroupHeaderBorderRadius"/> property. 
        /// </summary>
        public static readonly BindableProperty GroupHeaderBorderRadiusProperty =
            BindableProperty.Create(nameof(GroupHeaderBorderRadius),
                typeof(CornerRadius),
                typeof(SfListView),
                new CornerRadius(0, 0, 0, 0),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the corner radius of the group header border.
        /// </summary>
        public CornerRadius GroupHeaderBorderRadius
        {
            get
            {
                return (CornerRadius)GetValue(GroupHeaderBorderRadiusProperty);
            }

            set
            {
                SetValue(GroupHeaderBorderRadiusProperty, value);
            }
        }
        #endregion

        #region GroupHeaderBorderMargin Property

        /// <summary>            
        /// The DependencyProperty for the <see cref="GroupHeaderBorderMargin"/> property.            
        /// </summary>            
        public static readonly BindableProperty GroupHeaderBorderMarginProperty =
            BindableProperty.Create(nameof(GroupHeaderBorderMargin),
                typeof(Thickness),
                typeof(SfListView),
                default(Thickness),
                propertyChanged: OnPropertyChanged);

        /// <summary>            
        /// Gets or sets the group header border margin.             
        /// </summary>            
        public Thickness GroupHeaderBorderMargin
        {
            get { return (Thickness)GetValue(GroupHeaderBorderMarginProperty); }
            set { SetValue(GroupHeaderBorderMarginProperty, value); }
        }
        #endregion

        /// <summary>
        /// The DependencyProperty for the <see cref="SwipeOffset"/> property.
        /// </summary>
        public static readonly BindableProperty SwipeOffsetProperty =
            BindableProperty.Create(nameof(SwipeOffset), typeof(double), typeof(SfListView), 100.0, propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the maximum horizontal offset value used to completely display the start and end swipe item templates.
        /// </summary>
        /// <value>The default value is 100.</value>
        public double SwipeOffset
        {
            get { return (double)GetValue(SwipeOffsetProperty); }
            set { SetValue(SwipeOffsetProperty, value); }
        }

        /// <summary>
        /// The DependencyProperty for the <see cref="SwipeThreshold"/> property.
        /// </summary>
        public static readonly BindableProperty SwipeThresholdProperty =
            BindableProperty.Create(nameof(SwipeThreshold), typeof(double), typeof(SfListView), 20.0, propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the minimum horizontal offset required to trigger the swipe process for list item.
        /// </summary>
        public double SwipeThreshold
        {
            get { return (double)GetValue(SwipeThresholdProperty); }
            set { SetValue(SwipeThresholdProperty, value); }
        }

        /// <summary>
        /// The DependencyProperty for the <see cref="AllowSwiping"/> property.
        /// </summary>
        public static readonly BindableProperty AllowSwipingProperty =
            BindableProperty.Create(nameof(AllowSwiping), typeof(bool), typeof(SfListView), false, propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether swiping is enabled. 
        /// </summary>
        /// <value>The default value is <data>false</data>.</value>
        public bool AllowSwiping
        {
            get { return (bool)GetValue(AllowSwipingProperty); }
            set { SetValue(AllowSwipingProperty, value); }
        }

        /// <summary>
        /// The DependencyProperty for the <see cref="StartSwipeTemplate"/> property.
        /// </summary>
        public static readonly BindableProperty StartSwipeTemplateProperty =
            BindableProperty.Create(nameof(StartSwipeTemplate), typeof(DataTemplate), typeof(SfListView), null, BindingMode.Default);

        /// <summary>
        /// Gets or sets the DataTemplate used to display start swipe item. (Swipe from left to right) 
        /// </summary>
        public DataTemplate StartSwipeTemplate
        {
            get { return (DataTemplate)GetValue(StartSwipeTemplateProperty); }
            set { SetValue(StartSwipeTemplateProperty, value); }
        }

        /// <summary>
        /// The DependencyProperty for the <see cref="EndSwipeTemplate"/> property.
        /// </summary>
        public static readonly BindableProperty EndSwipeTemplateProperty =
            BindableProperty.Create(nameof(EndSwipeTemplate), typeof(DataTemplate), typeof(SfListView), null, BindingMode.Default);

        /// <summary>
        /// Gets or sets the Datatemplate used to display start Swipe item. (Swipe from right to left)
        /// </summary>
        public DataTemplate EndSwipeTemplate
        {
            get { return (DataTemplate)GetValue(EndSwipeTemplateProperty); }
            set { SetValue(EndSwipeTemplateProperty, value); }
        }

        #endregion

        #region Data properties

        #region ItemsSource Property

        /// <summary>
        /// The DependencyProperty for the <see cref="ItemsSource"/> property.  
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource),
                typeof(object),
                typeof(SfListView),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the collection of the data objects to represent in the list.
        /// </summary>
        /// <value>
        /// The <see cref="ItemsSource"/> property can be <data>null</data>, or an object that implements the 
        /// <see cref="ICollection"/> interface.
        /// </value>
        public object ItemsSource
        {
            get
            {
                return GetValue(ItemsSourceProperty);
            }

            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }
        #endregion

        #region ItemSize propery

        /// <summary>
        /// The Dependency property for the <see cref="ItemSize"></see> property.
        /// </summary>
        public static readonly BindableProperty ItemSizeProperty =
            BindableProperty.Create(nameof(ItemSize),
                typeof(double),
                typeof(SfListView),
                default(double),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the size of each item within the list.
        /// </summary>
        public double ItemSize
        {
            get { return (double)GetValue(ItemSizeProperty); }
            set { SetValue(ItemSizeProperty, value); }
        }
        #endregion

        #region HeaderSize property

        /// <summary>
        /// The DependencyProperty for the <see cref="HeaderSize"></see> property.
        /// </summary>
        public static readonly BindableProperty HeaderSizeProperty =
            BindableProperty.Create(nameof(HeaderSize),
                typeof(double),
                typeof(SfListView),
                0.0,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the size of Header template within the list.
        /// </summary>
        public double HeaderSize
        {
            get { return (double)GetValue(HeaderSizeProperty); }
            set { SetValue(HeaderSizeProperty, value); }
        }
        #endregion

        #region FooterSize Property

        /// <summary>
        /// The  Dependency property for the <see cref="FooterSize"></see> property.
        /// </summary>
        public static readonly BindableProperty FooterSizeProperty =
            BindableProperty.Create(nameof(FooterSize),
                typeof(double),
                typeof(SfListView),
                default(double),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the size of Footer template within the list.
        /// </summary>
        public double FooterSize
        {
            get { return (double)GetValue(FooterSizeProperty); }
            set { SetValue(FooterSizeProperty, value); }
        }
        #endregion

        #region GroupHeaderSize Property

        /// <summary>
        /// The  Dependency property for the <see cref="GroupHeaderSize"></see> property.
        /// </summary>
        public static readonly BindableProperty GroupHeaderSizeProperty =
            BindableProperty.Create(nameof(GroupHeaderSize),
                typeof(double),
                typeof(SfListView),
                default(double),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the size of group header template within the list.
        /// </summary>
        public double GroupHeaderSize
        {
            get { return (double)GetValue(GroupHeaderSizeProperty); }
            set { SetValue(GroupHeaderSizeProperty, value); }
        }

        #endregion

        #region ItemsLayout

        /// <summary>
        /// The DependencyProperty for the <see cref="ItemsLayout"></see> property.
        /// </summary>
        public static readonly BindableProperty ItemsLayoutProperty =
            BindableProperty.Create(nameof(ItemsLayout),
                typeof(ListViewLayout),
                typeof(SfListView),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the layout applied to each item in the list.
        /// </summary>
        /// <value>
        /// The default behaviour is <see cref="LinearLayout"></see>.
        /// </value>
        public ListViewLayout ItemsLayout
        {
            get
            {
                return (ListViewLayout)GetValue(ItemsLayoutProperty);
            }

            set
            {
                SetValue(ItemsLayoutProperty, value);
            }
        }

        #endregion

        #region DisplayMemberPath property

        /// <summary>
        /// The DependencyProperty for the <see cref="DisplayMemberPath"></see> property.
        /// </summary>
        public static readonly BindableProperty DisplayMemberPathProperty =
            BindableProperty.Create(nameof(DisplayMemberPath),
                typeof(string),
                typeof(SfListView),
                default!,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the property path name of the collection data used to fetch values for each list item.
        /// </summary>
        /// <remarks>By default, <see cref="SfListView"></see> uses properties from the underlying data collection for each list item.</remarks>
        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        #endregion

        #region ItemTemplate property

        /// <summary>
        /// Returns the DependencyProperty for <see cref="ItemTemplate"/>.
        /// </summary> 
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate),
                typeof(DataTemplate),
                typeof(SfListView),
                default,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the template to display for each item in the list.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        #endregion

        #region HeaderTemplate property

        /// <summary>
        /// Returns the DependencyProperty for <see cref="HeaderTemplate"/>.
        /// </summary> 
        public static readonly BindableProperty HeaderTemplateProperty =
            BindableProperty.Create(nameof(HeaderTemplate),
                typeof(DataTemplate),
                typeof(SfListView),
                default,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the template to display at the header of the list.
        /// </summary> 
        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }
        #endregion

        #region EmptyView property

        /// <summary>
        /// Returns the DependencyProperty for <see cref="EmptyView"/>
        /// </summary>
        public static readonly BindableProperty EmptyViewProperty =
            BindableProperty.Create(nameof(EmptyView),
                typeof(object),
                typeof(SfListView),
                default(object),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the content to be displayed when no items are available to display within the list.
        /// This could be a string or any representation of view.
        /// </summary>
        public object EmptyView
        {
            get { return GetValue(EmptyViewProperty); }
            set { SetValue(EmptyViewProperty, value); }
        }
        #endregion

        #region EmptyViewTemplate property

        /// <summary>
        /// Returns the DependencyProperty for <see cref="EmptyViewTemplate"/>.
        /// </summary>
        public static readonly BindableProperty EmptyViewTemplateProperty =
            BindableProperty.Create(nameof(EmptyViewTemplate),
                typeof(DataTemplate),
                typeof(SfListView),
                default(DataTemplate),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the template to be displayed when no items are available to display within the list.
        /// This can either include a <see cref="Label"/>, or an optimized <see cref="View"/> such as <see cref="Image"/>, etc.
        /// </summary>
        public DataTemplate EmptyViewTemplate
        {
            get { return (DataTemplate)GetValue(EmptyViewTemplateProperty); }
            set { SetValue(EmptyViewTemplateProperty, value); }
        }
        #endregion

        #region FooterTemplate Property

        /// <summary>
        /// Returns the DependencyProperty for <see cref="FooterTemplate"/>.
        /// </summary>
        public static readonly BindableProperty FooterTemplateProperty =
            BindableProperty.Create(nameof(FooterTemplate),
                typeof(DataTemplate),
                typeof(SfListView),
                default,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the template to display at the footer of the list.
        /// </summary>
        public DataTemplate FooterTemplate
        {
            get { return (DataTemplate)GetValue(FooterTemplateProperty); }
            set { SetValue(FooterTemplateProperty, value); }
        }
        #endregion

        #region SelectedItemTemplate property

        /// <summary>
        /// The DependencyProperty for <see cref="SelectedItemTemplate"/> property.
        /// </summary>
        public static readonly BindableProperty SelectedItemTemplateProperty =
            BindableProperty.Create(nameof(SelectedItemTemplate),
                typeof(DataTemplate),
                typeof(SfListView),
                null,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the template to display for the selected item present in the list.
        /// </summary>
        public DataTemplate SelectedItemTemplate
        {
            get { return (DataTemplate)GetValue(SelectedItemTemplateProperty); }
            set { SetValue(SelectedItemTemplateProperty, value); }
        }

        #endregion

        #region LoadMoreTemplate property

        /// <summary>
        /// Returns the DependencyProperty for <see cref="LoadMoreTemplate"/>
        /// </summary>
        public static readonly BindableProperty LoadMoreTemplateProperty =
            BindableProperty.Create(nameof(LoadMoreTemplate),
                typeof(DataTemplate), typeof(SfListView),
                default,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the template to display for the LoadMore button when the <see cref="LoadMoreOption"/> is set to <see cref="LoadMoreOption.Manual"/>.
        /// </summary>
        public DataTemplate LoadMoreTemplate
        {
            get { return (DataTemplate)GetValue(LoadMoreTemplateProperty); }
            set { SetValue(LoadMoreTemplateProperty, value); }
        }
        #endregion

        #region LoadMoreCommand
        /// <summary>
        /// Returns the DependencyProperty for <see cref="LoadMoreCommand"/>.
        /// </summary>
        public static readonly BindableProperty LoadMoreCommandProperty =
            BindableProperty.Create(nameof(LoadMoreCommand),
                typeof(ICommand),
                typeof(SfListView),
                default(ICommand),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the command to invoke when an loadmore is performed.
        /// </summary>
        public ICommand LoadMoreCommand
        {
            get { return (ICommand)GetValue(LoadMoreCommandProperty); }
            set { SetValue(LoadMoreCommandProperty, value); }
        }
        #endregion

        #region LongPressCommand
        /// <summary>
        /// Returns the DependencyProperty for <see cref="LongPressCommand"/>.
        /// </summary>
        public static readonly BindableProperty LongPressCommandProperty =
            BindableProperty.Create(nameof(LongPressCommand),
                typeof(ICommand),
                typeof(SfListView),
                default(ICommand),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the command to invoke when an item within the list is long pressed.
        /// </summary>
        public ICommand LongPressCommand
        {
            get { return (ICommand)GetValue(LongPressCommandProperty); }
            set { SetValue(LongPressCommandProperty, value); }
        }
        #endregion

        #region LongPressCommandParameter property
        /// <summary>
        /// Returns the DependencyProperty for <see cref="LongPressCommandParameter"/>.
        /// </summary>
        public static readonly BindableProperty LongPressCommandParameterProperty =
            BindableProperty.Create(nameof(LongPressCommandParameter),
                typeof(object),
                typeof(SfListView),
                default(object),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the parameter to the <see cref="LongPressCommand"/>.
        /// </summary>
        public object LongPressCommandParameter
        {
            get { return GetValue(LongPressCommandParameterProperty); }
            set { SetValue(LongPressCommandParameterProperty, value); }
        }
        #endregion

        #region TapCommand Property
        /// <summary>
        /// Returns the DependencyProperty for <see cref="TapCommand"/>.
        /// </summary>
        public static readonly BindableProperty TapCommandProperty =
            BindableProperty.Create(nameof(TapCommand),
                typeof(ICommand),
                typeof(SfListView),
                null,
                BindingMode.Default,
                null,
                TapCommandChanged);

        static void TapCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (oldValue is ICommand oldCommand)
            {
                oldCommand.CanExecuteChanged -= ((SfListView)bindable).OnCommandCanExecuteChanged;
            }

            // Only a non-null ICommand value reaches the change notification. Setting the command
            // to null raises nothing from this handler.
            if (bindable is SfListView listView && newValue is ICommand command)
            {
                command.CanExecuteChanged += listView.OnCommandCanExecuteChanged;
                // This raises the property change for TapCommand by name, so listeners see the new
                // command.
                listView.OnPropertyChanged(TapCommandProperty.PropertyName);
            }
        }
        /// <summary>
        /// Gets or sets the command to invoke when an item within the list is tapped.
        /// </summary>
        public ICommand TapCommand
        {
            get { return (ICommand)GetValue(TapCommandProperty); }
            set { SetValue(TapCommandProperty, value); }
        }

        #endregion

        #region TapCommandParameter property
        /// <summary>
        /// Returns the DependencyProperty for <see cref="TapCommandParameter"/>
        /// </summary>
        public static readonly BindableProperty TapCommandParameterProperty =
            BindableProperty.Create(nameof(TapCommandParameter),
                typeof(object),
                typeof(SfListView),
                default(object),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the parameter to the <see cref="TapCommand"/>.
        /// </summary>
        public object TapCommandParameter
        {
            get { return GetValue(TapCommandParameterProperty); }
            set { SetValue(TapCommandParameterProperty, value); }
        }
        #endregion

        #region RightTapCommand Property
        /// <summary>
        /// Returns the DependencyProperty for <see cref="RightTapCommand"/>.
        /// </summary>
        public static readonly BindableProperty RightTapCommandProperty =
            BindableProperty.Create(nameof(RightTapCommand),
                typeof(ICommand),
                typeof(SfListView),
                default(ICommand),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the command to invoke when an item within the list is tapped through right Click.
        /// </summary>
        public ICommand RightTapCommand
        {
            get { return (ICommand)GetValue(RightTapCommandProperty); }
            set { SetValue(RightTapCommandProperty, value); }
        }

        #endregion

        #region RightTapCommandParameter Property
        /// <summary>
        /// Returns the DependencyProperty for <see cref="RightTapCommand"/>
        /// </summary>
        public static readonly BindableProperty RightTapCommandParameterProperty =
            BindableProperty.Create(nameof(RightTapCommandParameter),
                typeof(object),
                typeof(SfListView),
                default,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the parameter to the <see cref="RightTapCommand"/>.
        /// </summary>
        public object RightTapCommandParameter
        {
            get { return GetValue(RightTapCommandParameterProperty); }
            set { SetValue(RightTapCommandParameterProperty, value); }
        }

        #endregion

        #region LoadMoreCommandParameter property
        /// <summary>
        /// Returns the DependencyProperty for <see cref="LoadMoreCommandParameter"/>
        /// </summary>
        public static readonly BindableProperty LoadMoreCommandParameterProperty =
            BindableProperty.Create(nameof(LoadMoreCommandParameter),
                typeof(object),
                typeof(SfListView),
                default(object),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the parameter to the <see cref="LoadMoreCommand"/>.
        /// </summary>
        public object LoadMoreCommandParameter
        {
            get { return GetValue(LoadMoreCommandParameterProperty); }
            set { SetValue(LoadMoreCommandParameterProperty, value); }
        }
        #endregion

        #region SelectionChangedCommand property

        /// <summary>
        /// The DependecyProperty for <see cref="SelectionChangedCommand"/>.
        /// </summary>
        public static readonly BindableProperty SelectionChangedCommandProperty =
            BindableProperty.Create(
                nameof(SelectionChangedCommand),
                typeof(ICommand),
                typeof(SfListView),
                null,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the command to invoke when <see cref="SfListView"/> selection state changed.
        /// </summary>
        /// <remarks>
        /// This command will get invoke when the <see cref="SelectedItems"></see> collection changes in single and multiple selection mode.
        /// </remarks>
        public ICommand SelectionChangedCommand
        {
            get { return (ICommand)GetValue(SelectionChangedCommandProperty); }
            set { SetValue(SelectionChangedCommandProperty, value); }
        }

        #endregion

        #region SelectionChangedCommandParameter property
        /// <summary>
        /// The DependecyProperty for <see cref="SelectionChangedCommandParameter"/>.
        /// </summary>
        public static readonly BindableProperty SelectionChangedCommandParameterProperty =
            BindableProperty.Create(nameof(SelectionChangedCommandParameter),
                typeof(object),
                typeof(SfListView),
                default(object),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the parameter to the <see cref="SelectionChangedCommand"/>.
        /// </summary>
        public object SelectionChangedCommandParameter
        {
            get { return GetValue(SelectionChangedCommandParameterProperty); }
            set { SetValue(SelectionChangedCommandParameterProperty, value); }
        }

        #endregion

        #region EnableLiquidGlassEffect Property
        /// <summary>
        /// Returns the DependencyProperty for <see cref="EnableLiquidGlassEffect"/>.
        /// </summary>
        public static readonly BindableProperty EnableLiquidGlassEffectProperty =
            BindableProperty.Create(nameof(EnableLiquidGlassEffect),
                typeof(bool),
                typeof(SfListView),
                false,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether to enable the liquid glass effect for each item within the list.
        /// </summary>
        public bool EnableLiquidGlassEffect
        {
            get { return (bool)GetValue(EnableLiquidGlassEffectProperty); }
            set { SetValue(EnableLiquidGlassEffectProperty, value); }
        }
        #endregion
        #region LoadMoreOption property
        /// <summary>
        /// Returns the DependencyProperty For <see cref="LoadMoreOption"/>
        /// </summary>
        public static readonly BindableProperty LoadMoreOptionProperty =
            BindableProperty.Create(nameof(LoadMoreOption),
                typeof(LoadMoreOption),
                typeof(SfListView),
                LoadMoreOption.None,
                propertyChanged: OnLoadMoreOptionPropertyChanged);

        private static void OnLoadMoreOptionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listView = (SfListView)bindable;

            // The extent is updated even before the control is loaded. The null-conditional call
            // covers the case where no visual container exists yet.
            listView.VisualContainer?.UpdateExtentForGroupControl();
            // A full refresh runs only once the control is loaded. Before that, the change is
            // picked up by the first layout.
            if (listView.IsLoaded)
            {
                listView.RefreshView();
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether to enable LoadMore option.
        /// </summary>
        /// <remarks>Used to set the different types of loadMoreView in which we can use to have machanism of fetching more data when we need it, such as pagination. </remarks>
        public LoadMoreOption LoadMoreOption
        {
            get { return (LoadMoreOption)GetValue(LoadMoreOptionProperty); }
            set { SetValue(LoadMoreOptionProperty, value); }
        }
        #endregion

        #region LoadMorePosition Property
        /// <summary>
        /// Returns the DependencyProperty for <see cref="LoadMorePosition"/>.
        /// </summary>
        public static readonly BindableProperty LoadMorePositionProperty =
            BindableProperty.Create(nameof(LoadMorePosition),
                typeof(LoadMorePosition),
                typeof(SfListView),
                LoadMorePosition.BelowItem,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the position of the load more item functionality in the list.
        /// </summary>
        /// <value>
        /// The default value is <see cref="LoadMorePosition.BelowItem"/>.
        /// </value>
        public LoadMorePosition LoadMorePosition
        {
            get { return (LoadMorePosition)GetValue(LoadMorePositionProperty); }
            set { SetValue(LoadMorePositionProperty, value); }
        }


        #endregion

        #region IsLazyLoading property

        /// <summary>
        /// Returns the DependencyProperty for <see cref="IsLazyLoading"/>.
        /// </summary>
        public static readonly BindableProperty IsLazyLoadingProperty =
            BindableProperty.Create(nameof(IsLazyLoading),
                typeof(bool),
                typeof(SfListView),
                false,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether to enable lazy loading.
        /// </summary>
        /// <remarks>
        /// If it's true ,DisplayIndex will be loaded lazily on demand.
        /// </remarks>
        /// <value>
        /// Default value is <see langword="false" />.
        /// </value>
        public bool IsLazyLoading
        {
            get { return (bool)GetValue(IsLazyLoadingProperty); }
            set { SetValue(IsLazyLoadingProperty, value); }
        }

        #endregion

        #region GroupHeaderTemplate Property

        /// <summary>
        /// Returns the DependencyProperty for <see cref="GroupHeaderTemplate"/>.
        /// </summary>
        public static readonly BindableProperty GroupHeaderTemplateProperty =
            BindableProperty.Create(nameof(GroupHeaderTemplate),
                typeof(DataTemplate),
                typeof(SfListView),
                default(DataTemplate),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the template to display the output for each group header item in the list.
        /// </summary>
        public DataTemplate GroupHeaderTemplate
        {
            get { return (DataTemplate)GetValue(GroupHeaderTemplateProperty); }
            set { SetValue(GroupHeaderTemplateProperty, value); }
        }

        #endregion

        #region IsStickyHeader property

        /// <summary>
        /// The DependencyProperty for the <see cref="IsStickyHeader"/> property.
        /// </summary>
        public static readonly BindableProperty IsStickyHeaderProperty =
           BindableProperty.Create(nameof(IsStickyHeader),
               typeof(bool),
               typeof(SfListView),
               false,
               propertyChanged: OnStickyHeaderPropertyChanged);

        /// <summary>
        /// Each branch may run before the visual container exists, so every container call is
        /// null-conditional.
        /// </summary>
        private static void OnStickyHeaderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listView = (SfListView)bindable;
            // Before the control is initialized, only the first two changes are applied. The
            // counter counts changes that get past this check. On the third change it reaches 2,
            // so that change sets IsInitialized and returns without arranging or refreshing. From
            // then on every change is applied.
            if (!listView.IsInitialized && listView.stickyChangingCounter >= 2)
            {
                listView.IsInitialized = true;
                return;
            }

            listView.stickyChangingCounter++;
            if ((bool)newValue)
            {
                // Turning the sticky header on only rearranges the header, without a full refresh.
                listView.VisualContainer?.ArrangeStickyHeader();
            }
            else
            {
                // Turning the sticky header off recomputes relative positions before the refresh,
                // so the refresh lays out from non-sticky positions.
                listView.VisualContainer?.UpdateRelativePosition();
                listView.RefreshView();
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the header of the listview should stick on top and uncollapse to its original position.
        /// </summary>
        public bool IsStickyHeader
        {
            get { return (bool)GetValue(IsStickyHeaderProperty); }
            set { SetValue(IsStickyHeaderProperty, value); }
        }
        #endregion

        #region IsStickyFooter property

        /// <summary>
        /// The DependencyProperty for the <see cref="IsStickyFooter"/> property.
        /// </summary>
        public static readonly BindableProperty IsStickyFooterProperty =
           BindableProperty.Create(nameof(IsStickyFooter),
               typeof(bool),
               typeof(SfListView),
               false,
               propertyChanged: OnStickyFooterPropertyChanged);

        private static void OnStickyFooterPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listView = (SfListView)bindable;
            if ((bool)newValue)
            {
                // The footer is arranged at the current StickyFooterPosition. A position set while
                // the footer was not sticky takes effect here.
                listView.VisualContainer?.ArrangeStickyFooter(listView.StickyFooterPosition);
            }
            else
            {
                // Turning the sticky footer off recomputes relative positions first, then
                // refreshes the whole view.
                listView.VisualContainer?.UpdateRelativePosition();
                listView.RefreshView();
            }

        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="SfListView"/> does footer should stay at its position or it can move.
        /// </summary>
        public bool IsStickyFooter
        {
            get { return (bool)GetValue(IsStickyFooterProperty); }
            set { SetValue(IsStickyFooterProperty, value); }
        }
        #endregion

        #region StickyFooterPosition property

        /// <summary>
        /// The DependencyProperty for the <see cref="StickyFooterPosition"/> property.
        /// </summary>
        public static readonly BindableProperty StickyFooterPositionProperty =
            BindableProperty.Create(nameof(StickyFooterPosition),
                typeof(ListViewFooterPosition),
                typeof(SfListView),
                ListViewFooterPosition.Bottom,
                propertyChanged: OnStickyFooterPositionPropertyChanged);

        private static void OnStickyFooterPositionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listView = (SfListView)bindable;

            // A position change is applied at once only while the footer is sticky. Otherwise the
            // value is only stored until IsStickyFooter turns on.
            if (listView.IsStickyFooter)
            {
                listView.VisualContainer?.ArrangeStickyFooter(listView.StickyFooterPosition);
            }
        }

        /// <summary>
        /// Gets or sets the position of the <see cref="SfListView"/> stickyfooter.
        /// </summary>
        public ListViewFooterPosition StickyFooterPosition
        {
            get { return (ListViewFooterPosition)GetValue(StickyFooterPositionProperty); }
            set { SetValue(StickyFooterPositionProperty, value); }
        }
        #endregion

        #region IsStickyGroupHeader property

        /// <summary>
        /// The DependencyProperty for the <see cref="IsStickyGroupHeader"/> property.
        /// </summary>
        public static readonly BindableProperty IsStickyGroupHeaderProperty =
           BindableProperty.Create(nameof(IsStickyGroupHeader),
               typeof(bool),
               typeof(SfListView),
               false,
               propertyChanged: OnStickyGroupHeaderPropertyChanged);

        private static void OnStickyGroupHeaderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listView = (SfListView)bindable;
            if ((bool)newValue)
            {
                // Turning sticky group headers on updates only the sticky group header, without a
                // full refresh.
                listView.VisualContainer?.UpdateStickyGroupHeader();
            }
            else
            {
                // Turning sticky group headers off recomputes relative positions before the
                // refresh, matching the header and footer handlers.
                listView.VisualContainer?.UpdateRelativePosition();
                listView.RefreshView();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the group header of the each group should stick on top of its group.
        /// </summary>
        public bool IsStickyGroupHeader
        {
            get { return (bool)GetValue(IsStickyGroupHeaderProperty); }
            set { SetValue(IsStickyGroupHeaderProperty, value); }
        }
        #endregion

        #region AllowGroupExpandCollapse property

        /// <summary>
        /// Backing store for AllowGroupExpandCollapse. Changes go through the shared
        /// OnPropertyChanged handler.
        /// </summary>
        public static readonly BindableProperty AllowGroupExpandCollapseProperty =
            BindableProperty.Create(
                nameof(AllowGroupExpandCollapse),
                typeof(bool),
                typeof(SfListView),
                defaultValue: false,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether group items can be expanded or collapsed.
        /// </summary>
        public bool AllowGroupExpandCollapse
        {
            get { return (bool)GetValue(AllowGroupExpandCollapseProperty); }
            set { SetValue(AllowGroupExpandCollapseProperty, value); }
        }
        #endregion

        #region DataSource Property

        /// <summary>
        /// Returns the DependencyProperty For <see cref="DataSource"/>.
        /// </summary>
        public static readonly BindableProperty DataSourceProperty =
            BindableProperty.Create(nameof(DataSource),
                typeof(Syncfusion.Maui.DataSource.DataSource),
                typeof(SfListView),
                defaultValue: null,
                propertyChanged: OnDataSourcePropertyChanged);

        private static void OnDataSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfListView listView)
            {
                // Old and new values are passed together. A null old or new value casts without
                // error, since the cast is a reference cast.
                listView.OnDataSourceChanged((Syncfusion.Maui.DataSource.DataSource)oldValue, (Syncfusion.Maui.DataSource.DataSource)newValue);
            }
        }

        /// <summary>
        /// Gets or sets the DataSource that is used to provide data and to perform data operations such as Sorting, Filtering, Grouping etc.
        /// </summary>
        public Syncfusion.Maui.DataSource.DataSource DataSource
        {
            get { return (Syncfusion.Maui.DataSource.DataSource)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }
        #endregion

        #region ItemSpacing Property

        /// <summary>
        /// The BindableProperty of <see cref="ItemSpacing"/>
        /// </summary>
        public static readonly BindableProperty ItemSpacingProperty =
            BindableProperty.Create(nameof(ItemSpacing),
                typeof(Thickness), typeof(SfListView),
                default,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the spacing between the list items.
        /// </summary>
        public Thickness ItemSpacing
        {
            get { return (Thickness)this.GetValue(ItemSpacingProperty); }
            set { this.SetValue(ItemSpacingProperty, value); }
        }
        #endregion

        #region SelectionGesture Property
        /// <summary>
        /// Returns the Dependency Property for <see cref="SelectionGesture"/>.
        /// </summary>
        public static readonly BindableProperty SelectionGestureProperty =
            BindableProperty.Create(nameof(SelectionGesture),
                typeof(TouchGesture),
                typeof(SfListView),
                TouchGesture.Tap,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the selection gesture for performing item selection.
        /// </summary>
        /// <remarks>
        /// <para>
        /// When <see cref="SelectionMode"/> is set to <see cref="Syncfusion.Maui.ListView.SelectionMode.Multiple" />,
        /// selection gesture should be <see cref="SelectionGesture.Tap" />.
        /// </para>
        /// <para>
        /// When <see cref="SelectionMode" /> is set to <see cref="Syncfusion.Maui.ListView.SelectionMode.Multiple" />, 
        /// it will be changed from <see cref="TouchGesture.DoubleTap" /> to <see cref="TouchGesture.Tap" />.
        /// </para>
        /// </remarks>
        public TouchGesture SelectionGesture
        {
            get { return (TouchGesture)GetValue(SelectionGestureProperty); }
            set { SetValue(SelectionGestureProperty, value); }
        }

        #endregion    

        #region SelectionMode property

        /// <summary> 
        /// The DependencyProperty for <see cref="SelectionMode"/> property.  
        /// </summary> 
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode),
                typeof(SelectionMode),
                typeof(SfListView),
                defaultValue: SelectionMode.Single,
                propertyChanged: OnPropertyChanged);


        /// <summary> 
        /// Gets or sets a value that identifies the selection mode of an item within the list.
        /// </summary>
        /// <remarks> 
        /// <para><see cref="Syncfusion.Maui.ListView.SelectionMode.None" /> is used to disable the selection for an item. </para>
        /// </remarks> 
        public SelectionMode SelectionMode
        {
            get { return (SelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        #endregion

        #region SelectedItems property

        /// <summary>
        /// The Dependency property for <see cref="SelectedItems"/> property.
        /// </summary>
        public static readonly BindableProperty SelectedItemsProperty =
            BindableProperty.Create(nameof(SelectedItems),
                typeof(ObservableCollection<object>),
                typeof(SfListView));

        /// <summary> 
        /// Gets the collection of the selected items in the list.
        /// </summary> 
        public ObservableCollection<object> SelectedItems
        {
            get { return (ObservableCollection<object>)GetValue(SelectedItemsProperty); }
            // The setter is private, so callers change the selection through the collection's
            // contents rather than by replacing it.
            private set { SetValue(SelectedItemsProperty, value); }
        }
        #endregion

        #region CurrentItem property
        /// <summary> 
        /// The DependencyProperty for <see cref="CurrentItem"/> property.  
        /// </summary> 
        public static readonly BindableProperty CurrentItemProperty =
            BindableProperty.Create(
                nameof(CurrentItem),
                typeof(object),
                typeof(SfListView),
                null,
                propertyChanged: OnCurrentItemChanged);

        /// <summary> 
        /// Gets or sets the current item of the listview.
        /// </summary>
        public object CurrentItem
        {
            get { return GetValue(CurrentItemProperty); }
            set { SetValue(CurrentItemProperty, value); }
        }


        #endregion

        #region SelectedItem property

        /// <summary>
        /// The Dependency property for <see cref="SelectedItem"/> property.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem),
                typeof(object),
                typeof(SfListView),
                default,
                BindingMode.TwoWay,
                propertyChanged: OnSelectedItemChanged);

        /// <summary>
        /// Gets or sets the selected item from the list.
        /// </summary>
        /// <remarks>
        /// When <see cref="SelectionMode"></see> set to <see cref="Syncfusion.Maui.ListView.SelectionMode.Single"></see>, SelectedItem returns a single selected item.
        /// </remarks>
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        #endregion

        #region SelectionBackground property
        /// <summary>
        /// The DependencyProperty for <see cref="SelectionBackground"/> property.
        /// </summary>
        public static readonly BindableProperty SelectionBackgroundProperty =
            BindableProperty.Create(nameof(SelectionBackground),
                typeof(Brush),
                typeof(SfListView),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the background that is applied for the selected item within the list.
        /// </summary>
        public Brush SelectionBackground
        {
            get { return (Brush)GetValue(SelectionBackgroundProperty); }
            set { SetValue(SelectionBackgroundProperty, value); }
        }
        #endregion
        #region Orientation property

        /// <summary>
        /// The Dependency Property for <see cref="Orientation"/> property.
        /// </summary> 
        public static readonly BindableProperty OrientationProperty =
            BindableProperty.Create(nameof(Orientation),
                typeof(ItemsLayoutOrientation),
                typeof(SfListView),
                ItemsLayoutOrientation.Vertical,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value that indicates the direction of the list. 
        /// It can be either vertical or horizontal.
        /// </summary>
        /// <remarks>
        /// There are two options available: <see cref="ItemsLayoutOrientation.Vertical"/> and <see cref="ItemsLayoutOrientation.Horizontal"/>. The default value is <see cref="ItemsLayoutOrientation.Vertical"/>, which represents a vertically scrolling orientation.
        /// </remarks>
        public ItemsLayoutOrientation Orientation
        {
            get { return (ItemsLayoutOrientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
        #endregion

        #region AutoFitMode property
        /// <summary>
        /// The DependencyProperty for <see cref="AutoFitMode"/> property.
        /// </summary>
        public static readonly BindableProperty AutoFitModeProperty =
            BindableProperty.Create(nameof(AutoFitMode),
                typeof(AutoFitMode),
                typeof(SfListView),
                default(AutoFitMode),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value that indicates whether the list view should resize the <see cref="ItemSize"/> when the handler is attached.
        /// </summary>
        public AutoFitMode AutoFitMode
        {
            get { return (AutoFitMode)GetValue(AutoFitModeProperty); }
            set { SetValue(AutoFitModeProperty, value); }
        }
        #endregion

        #region IsScrollingEnabled property
        /// <summary>
        /// The BindableProperty for the <see cref="IsScrollingEnabled"/> property.
        /// </summary>
        public static readonly BindableProperty IsScrollingEnabledProperty =
            BindableProperty.Create(nameof(IsScrollingEnabled),
                typeof(bool),
                typeof(SfListView),
                true,
                propertyChanged: OnIsScrollingEnabledPropertyChanged);

        /// <summary>
        /// The scroll bar follows both properties. While scrolling is disabled it is forced to
        /// Never. When scrolling is enabled again, the current ScrollBarVisibility value is
        /// restored.
        /// </summary>
        private static void OnIsScrollingEnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfListView)bindable)?.NativeSetScrollBarVisibility(!((bool)newValue) //To disable the ScrollBar if IsScrollingEnabled = false.
                ? Microsoft.Maui.ScrollBarVisibility.Never : ((SfListView)bindable).ScrollBarVisibility);
        }

        /// <summary>
        /// Gets or sets a value that indicates whether scrolling is enabled or disabled within the list.
        /// </summary>
        /// <value>
        /// The default value is <see langword="true"/>.
        /// </value>
        public bool IsScrollingEnabled
        {
            get { return (bool)GetValue(IsScrollingEnabledProperty); }
            set { SetValue(IsScrollingEnabledProperty, value); }
        }

        #endregion

        #region ItemsSourceChangeCachingStrategy
        /// <summary>
        /// The Dependency property for <see cref="ItemsSourceChangeCachingStrategy"/> property.
        /// </summary>
        public static readonly BindableProperty ItemsSourceChangeCachingStrategyProperty =
            BindableProperty.Create(nameof(ItemsSourceChangeCachingStrategy),
                typeof(ItemsSourceChangeCachingStrategy),
                typeof(SfListView),
                ItemsSourceChangeCachingStrategy.Replace,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether the associated views should be reused or regenerated  when resetting the listview.
        /// </summary>
        /// <remarks>
        /// If set to <see cref="ItemsSourceChangeCachingStrategy.Replace"/> associated view will be re-created when the dataSource is reset. 
        /// if set to <see cref="ItemsSourceChangeCachingStrategy.ReuseViews"/>, associated view will be reused when the dataSource is reset with same data type.
        /// </remarks>
        public ItemsSourceChangeCachingStrategy ItemsSourceChangeCachingStrategy
        {
            get { return (ItemsSourceChangeCachingStrategy)GetValue(ItemsSourceChangeCachingStrategyProperty); }
            set { SetValue(ItemsSourceChangeCachingStrategyProperty, value); }
        }
        #endregion

        #region CachingStrategy
        /// <summary>
        /// The Dependency property for <see cref="CachingStrategy"/> property.
        /// </summary>
        public static readonly BindableProperty CachingStrategyProperty =
            BindableProperty.Create(nameof(CachingStrategy),
                typeof(CachingStrategy),
                typeof(SfListView),
                CachingStrategy.ReuseViews,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether the associated view should be virtualized or not.
        /// </summary>
        /// <remarks>
        /// If set to <see cref="ReuseViews"/> view will be virtualized.if set to <see cref="CreateViews"/>, view will not be virtualized.
        /// </remarks>
        public CachingStrategy CachingStrategy
        {
            get { return (CachingStrategy)GetValue(CachingStrategyProperty); }
            set { SetValue(CachingStrategyProperty, value); }
        }
        #endregion

        #region ItemGenerator

        /// <summary>
        /// Gets or sets a value that indicates the list to generate items either from the template , selector or renderer.TemplateRenderer is the default behaviour.
        /// </summary>
        /// <remarks>
        /// While using ItemTemplate in our ListView(or) any other platform, This ItemsGenerator is important to plug and play between template be used from the property or Factory method.
        /// </remarks>
        public ItemsGenerator ItemGenerator { get; set; }

        #endregion

        #region ScrollBarVisibility

        /// <summary>
        /// Identifies the <see cref="ScrollBarVisibility"/> dependency property.
        /// </summary>
        public static readonly BindableProperty ScrollBarVisibilityProperty =
            BindableProperty.Create(nameof(ScrollBarVisibility),
                typeof(ScrollBarVisibility),
                typeof(SfListView),
                ScrollBarVisibility.Default,
                propertyChanged: OnScrollBarVisibilityPropertyChanged);

        /// <summary>
        /// The new visibility is applied directly. A null value falls back to
        /// ScrollBarVisibility.Default.
        /// </summary>
        private static void OnScrollBarVisibilityPropertyChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            ((SfListView)bindable)?.NativeSetScrollBarVisibility((ScrollBarVisibility)(newValue ?? ScrollBarVisibility.Default));
        }

        /// <summary>
        /// Gets or sets a value that indicates whether vertical or horizontal scroll bar should be visible or not.
        /// </summary>
        public ScrollBarVisibility ScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(ScrollBarVisibilityProperty); }
            set { SetValue(ScrollBarVisibilityProperty, value); }
        }

        #endregion

        #region CanMaintainScrollPosition

        /// <summary>
        /// Backing store for CanMaintainScrollPosition. Its change handler acts only when the value
        /// becomes true.
        /// </summary>
        public static readonly BindableProperty CanMaintainScrollPositionProperty =
            BindableProperty.Create(nameof(CanMaintainScrollPosition),
                typeof(bool),
                typeof(SfListView),
                false,
                propertyChanged: OnCanMaintainScrollPositionPropertyChanged);

        private static void OnCanMaintainScrollPositionPropertyChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            if (bindable is SfListView listView)
            {
                // Only a change to true initializes the scroll position strategy. Setting false or
                // null calls nothing here.
                if ((bool?)newValue == true)
                {
                    listView.InitializeScrollPositionStrategy();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value to enable its maintenance of the scroll position in the last location.
        /// </summary>
        public bool CanMaintainScrollPosition
        {
            get { return (bool)GetValue(CanMaintainScrollPositionProperty); }
            set { SetValue(CanMaintainScrollPositionProperty, value); }
        }
        #endregion

        #region SelectionController

        /// <summary>
        /// The SelectionController controls the selections logic in <see cref="SfListView"/>.
        /// </summary>
        /// <remarks>
        /// Logic for selecting/dselecting an item programmatically can be written in the derived <see cref="SelectionController"/> and 
        /// the same to be set in <see cref="SfListView"/>. This can be useful in multiple selection logic.
        /// </remarks>
        public SelectionController SelectionController { get; set; }

        #endregion

        #region DragDropController

        /// <summary>
        /// The DragDropController controls the drag and drop functionality of <see cref="SfListView"/>.
        /// </summary>
        /// <remarks>
        /// Logic for customizing the drag and drop functionality can be written in the derived <see cref="DragDropController"/> and 
        /// the same to be set in <see cref="SfListView"/>. 
        /// </remarks>
        public DragDropController DragDropController
        {
            // The getter returns the stored field with the null-forgiving operator, without
            // checking it.
            get => dragDropController!;

            set
            {
                // The field is replaced even when the new value is null. The owner is set only for
                // a non-null controller.
                dragDropController = value;
                if (dragDropController is not null)
                {
                    // The list view is assigned only when the controller has none. A controller
                    // that already points to another SfListView keeps that owner.
                    dragDropController.ListView ??= this;
                }
            }
        }

        #endregion

        #region DragStartMode property

        /// <summary>
        /// Represents a backing store for the <see cref="DragStartMode"/> bindable properties.
        /// </summary>
        public static readonly BindableProperty DragStartModeProperty =
            BindableProperty.Create(nameof(DragStartMode),
                typeof(DragStartMode),
                typeof(SfListView),
                DragStartMode.OnTap,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating when the drag and drop process should start.
        /// </summary>
        public DragStartMode DragStartMode
        {
            get { return (DragStartMode)GetValue(DragStartModeProperty); }
            set { SetValue(DragStartModeProperty, value); }
        }

        #endregion

        #region DragDropTemplate property
        /// <summary>
        /// The DependencyProperty for <see cref="DragItemTemplate"/> property.
        /// </summary>
        public static readonly BindableProperty DragItemTemplateProperty =
            BindableProperty.Create(nameof(DragItemTemplate),
                typeof(DataTemplate),
                typeof(SfListView),
                null,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the template to display for the drag and drop item in the list.
        /// </summary>
        public DataTemplate DragItemTemplate
        {
            get { return (DataTemplate)GetValue(DragItemTemplateProperty); }
            set { SetValue(DragItemTemplateProperty, value); }
        }

        #endregion

        #region FilteringUITemplate property

        /// <summary>
        /// Replaces the default filtering popup view content.
        /// </summary>
        public static readonly BindableProperty FilteringUITemplateProperty =
            BindableProperty.Create(nameof(FilteringUITemplate),
                typeof(DataTemplate),
                typeof(SfListView),
                default(DataTemplate),
                propertyChanged: OnPropertyChanged);

        /// <inheritdoc/>
        public DataTemplate FilteringUITemplate
        {
            get { return (DataTemplate)GetValue(FilteringUITemplateProperty); }
            set { SetValue(FilteringUITemplateProperty, value); }
        }
        #endregion

        #region ShowFilteringUICommand property
        /// <summary>
        /// Command to show the filtering UI.
        /// </summary>
        public ICommand ShowFilteringUICommand
        {
            get
            {
                // The command is created once on first read and cached, so every read returns the
                // same instance.
                if (showFilteringUICommand == null)
                {
                    showFilteringUICommand = new Command(OnShowFilteringUI);
                }
                return showFilteringUICommand;
            }
        }

        #endregion

        #endregion

        #region Auto Scroll

        /// <summary>
        /// The scroller is read-only from outside. Only the stored instance is returned.
        /// </summary>
        public AutoScroller AutoScroller
        {
            get { return autoScroller; }
        }
        #endregion

        #region IParallaxView IPullToRefresh IKeyboardListener
        Size IParallaxView.ScrollableContentSize
        {
            get { return scrollableContentSize; }
            set
            {
                // The change is raised only when the size really differs, so equal sizes from
                // repeated layout passes cause no notifications.
                if (value != scrollableContentSize)
                {
                    scrollableContentSize = value;
                    OnPropertyChanged(nameof(IParallaxView.ScrollableContentSize));
                }
            }
        }

        /// <inheritdoc/>
        bool IPullToRefresh.CanCustomizeContentLayout { get; set; }

        /// <inheritdoc/>
        bool IKeyboardListener.CanBecomeFirstResponder => true;


        #endregion

        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether virtualization is disabled, and all items are processed at once.
        /// </summary>
        internal bool DisableVirualization { get; set; }

        /// <summary>
        /// Callers can check for listeners before building appearing event arguments.
        /// </summary>
        internal bool HasItemAppearingSubscribers => ItemAppearing != null;

        /// <summary>
        /// Callers can check for listeners before building disappearing event arguments.
        /// </summary>
        internal bool HasItemDisappearingSubscribers => ItemDisappearing != null;

        #region Internal Properties

        #region IsScrollBarVisible Property

        /// <summary>
        /// Returns the DependencyProperty for <see cref="IsScrollBarVisible"/>.
        /// </summary>
        internal static readonly BindableProperty IsScrollBarVisibleProperty =
            BindableProperty.Create(nameof(IsScrollBarVisible),
                typeof(bool),
                typeof(SfListView),
                true,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether scroll bar is enabled or not.
        /// </summary>
        internal bool IsScrollBarVisible
        {
            get { return (bool)GetValue(IsScrollBarVisibleProperty); }
            set { SetValue(IsScrollBarVisibleProperty, value); }
        }
        #endregion

        #region MouseHoverColor

        /// <summary>
        /// Returns the DependencyProperty for <see cref="MouseHoverColor"/>.
        /// </summary>
        internal static readonly BindableProperty MouseHoverColorProperty =
            BindableProperty.Create(nameof(MouseHoverColor),
                typeof(Brush),
                typeof(SfListView),
                null,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value that colour the mouse hoveer.
        /// </summary>
        internal Brush MouseHoverColor
        {
            get { return (Brush)GetValue(MouseHoverColorProperty); }
            set { SetValue(MouseHoverColorProperty, value); }
        }
        #endregion

        #region RippleColor Property

        /// <summary>
        /// Returns the DependencyProperty for <see cref="RippleColor"/>.
        /// </summary>
        internal static readonly BindableProperty RippleColorProperty =
            BindableProperty.Create(nameof(RippleColor),
                typeof(Brush),
                typeof(SfListView),
                null,
                BindingMode.Default,
                null,
                OnPropertyChanged);

        /// <summary>
        /// Gets or sets a value that colour the item background on press gesture.
        /// </summary>
        internal Brush RippleColor
        {
            get { return (Brush)GetValue(RippleColorProperty); }
            set { SetValue(RippleColorProperty, value); }
        }
        #endregion

        #region FocusBorderColor Property

        /// <summary>
        /// Returns the DependencyProperty for <see cref="FocusBorderColor"/>.
        /// </summary>
        internal static readonly BindableProperty FocusBorderColorProperty =
            BindableProperty.Create(nameof(FocusBorderColor),
                typeof(Color),
                typeof(SfListView),
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Gets or sets the color of the focus item border that indicates the focused item in the list.
        /// </summary>
        internal Color FocusBorderColor
        {
            get { return (Color)GetValue(FocusBorderColorProperty); }
            set { SetValue(FocusBorderColorProperty, value); }
        }
        #endregion

        #region FocusBorderThickness Property

        /// <summary>
        /// Returns the DependencyProperty for <see cref="FocusBorderThickness"/>.
        /// </summary>
        internal static readonly BindableProperty FocusBorderThicknessProperty =
            BindableProperty.Create(nameof(FocusBorderThickness),
                typeof(double),
                typeof(SfListView),
                0d,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// A property which determines the thickness around the border of the focus item in the list.
        /// </summary>
        internal double FocusBorderThickness
        {
            get { return (double)GetValue(FocusBorderThicknessProperty); }
            set { SetValue(FocusBorderThicknessProperty, value); }
        }
        #endregion

        /// <summary>
        /// Gets and sets the value of SwipeController used to control the swiping operations.
        /// </summary>
        internal SwipeController SwipeController { get; set; }

        internal DragItemView DragItemPopupView { get; set; }

        internal VisualContainer VisualContainer
        {
            get
            {
                // The null-forgiving getter returns whatever is stored. Callers that may run
                // before the container exists use null-conditional access.
                return visualContainer!;
            }

            set
            {
                visualContainer = value;
            }
        }

        internal virtual bool IsViewLoaded
        {
            get { return isViewLoaded; }
            set
            {
                // The flag can only be set to true, and only while the control is visible. Setting
                // false is ignored, so once set it is never cleared by this setter.
                if (value && IsVisible)
                {
                    isViewLoaded = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the actual visual that is applied for this element.
        /// </summary>
        internal IVisual ActualVisual
        {
            get => actualVisual;
            set
            {
                // The value is stored only on change, and no property change is raised.
                if (actualVisual != value)
                {
                    actualVisual = value;
                }
            }
        }

        internal ListViewItemInfoBase EmptyViewItem { get; set; }

        internal ListViewItemInfoBase HeaderItem { get; set; }

        internal ListViewItemInfoBase FooterItem { get; set; }

        /// <summary>
        /// Is true only when the DataSource has at least one group.
        /// </summary>
        internal bool HasGroups
        {
            get
            {
                // This assumes DataSource is set. With no DataSource, the access throws instead of
                // returning false.
                return DataSource.Groups.Count > 0;
            }
        }

        internal bool IsInPulling { get; set; }

        internal bool IsInRefreshing { get; set; }

        internal Thickness ItemBorderPadding
        {
            get
            {
                return itemBorderPadding;
            }
            set
            {
                itemBorderPadding = value;
            }
        }

        internal Thickness GroupHeaderBorderPadding
        {
            get
            {
                return groupHeaderBorderPadding;
            }
            set
            {
                groupHeaderBorderPadding = value;
            }
        }

        internal Thickness ItemPadding
        {
            get
            {
                return itemPadding;
            }
            set
            {
                itemPadding = value;
            }
        }

        internal bool IsCtrlKeyPressed { get; set; }

        internal bool IsShiftKeyPressed { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Position is a scroll offset, not an item index. The call forwards to the three-argument
        /// overload with true.
        /// </summary>
        public void ScrollTo(double position, bool disableAnimation = false)
        {
            this.ScrollTo(position, disableAnimation, true);
        }

        /// <summary>
        /// The item is located by its place in DataSource.DisplayItems. The scroll is then handed
        /// to ItemsLayout as a row index.
        /// </summary>
        public void ScrollTo(object itemData, ScrollToPosition scrollToPosition, bool disableAnimation = false)
        {
            // Scrolling to an item does nothing when there is no DataSource or it has no display
            // items.
            if (DataSource is null || DataSource.DisplayItems.Count <= 0)
            {
                return;
            }

            // Display items are searched, not the raw ItemsSource. With grouping or filtering, the
            // index can differ from the item's place in the source collection.
            var dataIndex = DataSource.DisplayItems.IndexOf(itemData);
            // An item that the display items do not hold scrolls nothing.
            if (dataIndex < 0)
            {
                return;
            }

            // The row index passed on counts the rows that the layout builds ahead of the display
            // index: the header, pinned or not, and a load-more row placed AboveItem, manual or busy.
            // For example, display index 4 with a header and an AboveItem load-more row scrolls to row 6.
            dataIndex = dataIndex + (ItemsLayout?.GetRowCountAheadOfItems() ?? 0);
            // Without an ItemsLayout the call ends quietly and no scroll is requested.
            if (ItemsLayout is not null)
            {
                ItemsLayout.ScrollToRowIndex(dataIndex, scrollToPosition, !disableAnimation, true);
            }
        }

        /// <summary>
        /// Refreshes the view by forwarding true to the internal overload.
        /// </summary>
        public void RefreshView()
        {
            RefreshView(true);
        }

        #endregion
    }
}
