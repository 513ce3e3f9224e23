using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.DataSource.Extensions;
using Syncfusion.Maui.Internals;
using Syncfusion.Maui.ListView.Helper;
using Syncfusion.Maui.Themes;
using Microsoft.Maui;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents a control that used to display the collection of items in a vertical or horizontal orientation with options to enable lazy loading behavior.
    /// </summary>
    public partial class SfListView : SfView, IKeyboardListener, IPullToRefresh, IParentThemeElement, IParallaxView
    {
        #region Bindable Properties

        /// <summary>
        /// Identifies the <see cref="ShowItemBorder"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>false</c>.
        /// </value>
        public static readonly BindableProperty ShowItemBorderProperty = BindableProperty.Create(
            nameof(ShowItemBorder), typeof(bool), typeof(SfListView), false, propertyChanged: OnShowItemBorderChanged);

        /// <summary>
        /// Identifies the <see cref="EnableFadeOnScroll"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>false</c>.
        /// </value>
        public static readonly BindableProperty EnableFadeOnScrollProperty = BindableProperty.Create(
            nameof(EnableFadeOnScroll), typeof(bool), typeof(SfListView), false);

        /// <summary>
        /// Identifies the <see cref="ItemBorderThickness"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>2.0</c>.
        /// </value>
        public static readonly BindableProperty ItemBorderThicknessProperty = BindableProperty.Create(
            nameof(ItemBorderThickness), typeof(Thickness), typeof(SfListView), new Thickness(2.0), propertyChanged: OnItemBorderThicknessChanged);

        /// <summary>
        /// Identifies the <see cref="ItemBorderColor"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>"#CAC4D0"</c>.
        /// </value>
        public static readonly BindableProperty ItemBorderColorProperty = BindableProperty.Create(
            nameof(ItemBorderColor), typeof(Color), typeof(SfListView), Color.FromArgb("#CAC4D0"), propertyChanged: OnItemBorderColorChanged);

        /// <summary>
        /// Identifies the <see cref="ItemBorderMargin"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>4.0, 2.0, 4.0, 2.0</c>.
        /// </value>
        public static readonly BindableProperty ItemBorderMarginProperty = BindableProperty.Create(
            nameof(ItemBorderMargin), typeof(Thickness), typeof(SfListView), new Thickness(4.0, 2.0, 4.0, 2.0), propertyChanged: OnItemBorderMarginChanged);

        /// <summary>
        /// Identifies the <see cref="ItemBorderRadius"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>0.0</c>.
        /// </value>
        public static readonly BindableProperty ItemBorderRadiusProperty = BindableProperty.Create(
            nameof(ItemBorderRadius), typeof(CornerRadius), typeof(SfListView), new CornerRadius(0.0), propertyChanged: OnItemBorderRadiusChanged);

        /// <summary>
        /// Identifies the <see cref="ShowGroupHeaderBorder"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>false</c>.
        /// </value>
        public static readonly BindableProperty ShowGroupHeaderBorderProperty = BindableProperty.Create(
            nameof(ShowGroupHeaderBorder), typeof(bool), typeof(SfListView), default(bool), propertyChanged: OnGroupHeaderBorderPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="GroupHeaderBorderColor"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="BindableProperty"/>. The default value is <c>Color.FromArgb("#CAC4D0")</c>.
        /// </value>
        public static readonly BindableProperty GroupHeaderBorderColorProperty = BindableProperty.Create(
           nameof(GroupHeaderBorderColor), typeof(Color), typeof(SfListView), Color.FromArgb("#CAC4D0"), propertyChanged: OnGroupHeaderBorderPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="GroupHeaderBorderThickness"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="BindableProperty"/>. The default value is <c>2.0</c>.
        /// </value>
        public static readonly BindableProperty GroupHeaderBorderThicknessProperty = BindableProperty.Create(
           nameof(GroupHeaderBorderThickness), typeof(Thickness), typeof(SfListView), new Thickness(2.0), propertyChanged: OnGroupHeaderBorderPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="GroupHeaderBorderRadius"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="BindableProperty"/>. The default value is <c>0.0</c>.
        /// </value>
        public static readonly BindableProperty GroupHeaderBorderRadiusProperty = BindableProperty.Create(
           nameof(GroupHeaderBorderRadius), typeof(CornerRadius), typeof(SfListView), new CornerRadius(0.0), propertyChanged: OnGroupHeaderBorderPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="GroupHeaderBorderMargin"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="BindableProperty"/>. The default value is <c>4.0, 2.0, 4.0, 2.0</c>.
        /// </value>
        public static readonly BindableProperty GroupHeaderBorderMarginProperty = BindableProperty.Create(
           nameof(GroupHeaderBorderMargin), typeof(Thickness), typeof(SfListView), new Thickness(4.0, 2.0, 4.0, 2.0), propertyChanged: OnGroupHeaderBorderPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="ShowItemSeparator"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>false</c>.</value>
        public static readonly BindableProperty ShowItemSeparatorProperty =
            BindableProperty.Create(
                nameof(ShowItemSeparator),
                typeof(bool),
                typeof(SfListView),
                false, BindingMode.OneWay, null, OnShowItemSeparatorChanged);
        /// <summary>
        /// Identifies the <see cref="ItemSeparatorColor"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>#CAC4D0</c>.</value>
        public static readonly BindableProperty ItemSeparatorColorProperty =
            BindableProperty.Create(
                nameof(ItemSeparatorColor),
                typeof(Color),
                typeof(SfListView),
                Color.FromArgb("#CAC4D0"),
                BindingMode.OneWay,
                null,
                OnItemSeparatorPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="ItemSeparatorThickness"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>1.0</c>.</value>
        public static readonly BindableProperty ItemSeparatorThicknessProperty =
            BindableProperty.Create(
                nameof(ItemSeparatorThickness),
                typeof(double),
                typeof(SfListView),
                1d,
                BindingMode.OneWay,
                null,
                OnItemSeparatorPropertyChanged);
        /// <summary>
        /// Identifies the <see cref="ItemSeparatorMargin"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>0,0,0,0</c>.</value>
        public static readonly BindableProperty ItemSeparatorMarginProperty =
            BindableProperty.Create(
                nameof(ItemSeparatorMargin),
                typeof(Thickness),
                typeof(SfListView),
                new Thickness(0, 0, 0, 0),
                BindingMode.OneWay,
                null,
                OnItemSeparatorPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="ShowGroupItemSeparator"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>false</c>.</value>
        public static readonly BindableProperty ShowGroupItemSeparatorProperty =
            BindableProperty.Create(
                nameof(ShowGroupItemSeparator),
                typeof(bool),
                typeof(SfListView),
                false, BindingMode.OneWay, null, OnShowGroupItemSeparatorChanged);
        /// <summary>
        /// Identifies the <see cref="GroupItemSeparatorColor"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>#CAC4D0</c>.</value>
        public static readonly BindableProperty GroupItemSeparatorColorProperty =
            BindableProperty.Create(
                nameof(GroupItemSeparatorColor),
                typeof(Color),
                typeof(SfListView),
                Color.FromArgb("#CAC4D0"),
                BindingMode.OneWay,
                null,
                OnItemSeparatorPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="GroupItemSeparatorThickness"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>1.0</c>.</value>
        public static readonly BindableProperty GroupItemSeparatorThicknessProperty =
            BindableProperty.Create(
                nameof(GroupItemSeparatorThickness),
                typeof(double?),
                typeof(SfListView),
                1d,
                BindingMode.OneWay,
                null,
                OnItemSeparatorPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="GroupItemSeparatorMargin"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>0,0,0,0</c>.</value>
        public static readonly BindableProperty GroupItemSeparatorMarginProperty =
            BindableProperty.Create(
                nameof(GroupItemSeparatorMargin),
                typeof(Thickness),
                typeof(SfListView),
                new Thickness(0, 0, 0, 0),
                BindingMode.OneWay,
                null,
                OnItemSeparatorPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="SwipeOffsetProperty"/> dependency property.
        /// </summary>
        /// <value>The default value is <b>100</b>.</value>
        /// <remarks>The <c>SwipeOffsetProperty</c> bindable property gets/sets the swiping point from the edge of item container.
        /// The default value is <b>100</b>.
        /// </remarks>
        public static readonly BindableProperty SwipeOffsetProperty = BindableProperty.Create(
            nameof(SwipeOffset), typeof(double), typeof(SfListView), 100.0);

        /// <summary>
        /// Identifies the <see cref="SwipeThreshold"/> dependency property.
        /// </summary>
        /// <value>The default value is <b>40</b>.</value>
        /// <remarks>The <c>SwipeThresholdProperty</c> bindable property gets/sets the swiping start the threshold value.
        /// The default value is <b>40</b>.
        /// </remarks>
        public static readonly BindableProperty SwipeThresholdProperty = BindableProperty.Create(
            nameof(SwipeThreshold), typeof(double), typeof(SfListView), 40.0);


        /// <summary>
        /// Identifies the <see cref="AllowSwiping"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>false</c>.</value>
        /// <remarks>The <c>AllowSwipingProperty</c> bindable property gets/sets whether to enable the swiping or not.
        /// The default value is <b>false</b>.
        /// </remarks>
        public static readonly BindableProperty AllowSwipingProperty = BindableProperty.Create(
            nameof(AllowSwiping), typeof(bool), typeof(SfListView), false, propertyChanged: OnAllowSwipingChanged);

        /// <summary>
        /// Identifies the <see cref="StartSwipeTemplate"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>null</c>.</value>
        /// <remarks>
        /// The <c>StartSwipeTemplateProperty</c> bindable property gets/sets the DataTemplate to render the content for start swipping.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty StartSwipeTemplateProperty = BindableProperty.Create(
            nameof(StartSwipeTemplate), typeof(DataTemplate), typeof(SfListView), default(DataTemplate), propertyChanged: OnStartSwipeTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="EndSwipeTemplate"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>null</c>.</value>
        /// <remarks>
        /// The <c>EndSwipeTemplateProperty</c> bindable property gets/sets the DataTemplate to render the content for end swipping.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty EndSwipeTemplateProperty = BindableProperty.Create(
            nameof(EndSwipeTemplate), typeof(DataTemplate), typeof(SfListView), default(DataTemplate), propertyChanged: OnEndSwipeTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="ItemsLayout"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>null</c>.</value>
        /// <remarks>
        /// The <c>ItemsLayout</c> bindable property gets/sets the <see cref="Syncfusion.Maui.ListView.ListViewLayout"/> to measure & arrange the items in scroll area of SfListView.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty ItemsLayoutProperty = BindableProperty.Create(
            nameof(ItemsLayout), typeof(ListViewLayout), typeof(SfListView), null, propertyChanged: OnItemsLayoutChanged);

        /// <summary>
        /// Identifies the <see cref="ItemsSource"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>null</c>.</value>
        /// <remarks>
        /// The <c>ItemsSource</c> bindable property gets/sets the collection of items to display in ListView.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(object), typeof(SfListView), null, propertyChanged: OnItemsSourceChanged);

        /// <summary>
        /// Identifies the <see cref="ItemSize"/> bindable property.
        /// </summary>
        /// <value>The default value is <b>56</b>.</value>
        public static readonly BindableProperty ItemSizeProperty = BindableProperty.Create(
            nameof(ItemSize), typeof(double), typeof(SfListView), 56d, propertyChanged: OnItemSizeChanged);

        /// <summary>
        /// Identifies the <see cref="HeaderSize"/> bindable property.
        /// </summary>
        /// <value>The default value is <b>40</b>.</value>
        public static readonly BindableProperty HeaderSizeProperty = BindableProperty.Create(
            nameof(HeaderSize), typeof(double), typeof(SfListView), 40d, propertyChanged: OnHeaderSizeChanged);

        /// <summary>
        /// Identifies the <see cref="FooterSize"/> bindable property.
        /// </summary>
        /// <value>The default value is <b>40</b>.</value>
        public static readonly BindableProperty FooterSizeProperty = BindableProperty.Create(
            nameof(FooterSize), typeof(double), typeof(SfListView), 40d, propertyChanged: OnFooterSizeChanged);

        /// <summary>
        /// Identifies the <see cref="GroupHeaderSize"/> bindable property.
        /// </summary>
        /// <value>The default value is <b>36</b>.</value>
        public static readonly BindableProperty GroupHeaderSizeProperty = BindableProperty.Create(
            nameof(GroupHeaderSize), typeof(double), typeof(SfListView), 36d, propertyChanged: OnGroupHeaderSizeChanged);

        /// <summary>
        /// Identifies the <see cref="DisplayMemberPath"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// The <c>DisplayMemberPath</c> bindable property gets/sets the path to a value on the source object to serve as the visual representation of the object.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty DisplayMemberPathProperty = BindableProperty.Create(
            nameof(DisplayMemberPath), typeof(string), typeof(SfListView), default(string), propertyChanged: OnDisplayMemberPathChanged);


        /// <summary>
        /// Identifies the <see cref="ItemTemplate"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>null</c>.</value>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), default(DataTemplate), propertyChanged: OnItemTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="HeaderTemplate"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>null</c>.</value>
        public static readonly BindableProperty HeaderTemplateProperty = BindableProperty.Create(
            nameof(HeaderTemplate), typeof(DataTemplate), typeof(SfListView), default(DataTemplate), propertyChanged: OnHeaderTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="FooterTemplate"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>null</c>.</value>
        public static readonly BindableProperty FooterTemplateProperty = BindableProperty.Create(
            nameof(FooterTemplate), typeof(DataTemplate), typeof(SfListView), default(DataTemplate), propertyChanged: OnFooterTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="FilteringUITemplate"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>null</c>.</value>
        public static readonly BindableProperty FilteringUITemplateProperty = BindableProperty.Create(
            nameof(FilteringUITemplate), typeof(DataTemplate), typeof(SfListView), default(DataTemplate), propertyChanged: OnFilteringUITemplateChanged);

        /// <summary>
        /// Identifies the <see cref="FilteringUITitle"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>null</c>.</value>
        public static readonly BindableProperty FilteringUITitleProperty = BindableProperty.Create(
            nameof(FilteringUITitle), typeof(string), typeof(SfListView), null, propertyChanged: OnFilteringUITitleChanged);

        /// <summary>
        /// Identifies the <see cref="LoadMoreTemplate"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>null</c>.</value>
        public static readonly BindableProperty LoadMoreTemplateProperty = BindableProperty.Create(
            nameof(LoadMoreTemplate), typeof(DataTemplate), typeof(SfListView), default(DataTemplate), propertyChanged: OnLoadMoreTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="IsLazyLoading"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>false</c>.
        /// </value>
        /// <remarks>
        /// The <c>IsLazyLoading</c> bindable property gets/sets the value that indicates whether the lazy loading enabled in ListView.
        /// </remarks>
        public static readonly BindableProperty IsLazyLoadingProperty = BindableProperty.Create(
            nameof(IsLazyLoading), typeof(bool), typeof(SfListView), false, propertyChanged: OnIsLazyLoadingChanged);

        /// <summary>
        /// Identifies the <see cref="LoadMoreCommand"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// The <c>LoadMoreCommand</c> bindable property gets/sets the command will be executed when bottom or top of item get visible.
        /// </remarks>
        public static readonly BindableProperty LoadMoreCommandProperty = BindableProperty.Create(
            nameof(LoadMoreCommand), typeof(ICommand), typeof(SfListView), default(ICommand));

        /// <summary>
        /// Identifies the <see cref="LongPressCommand"/> bindable property.
        /// </summary>
        /// <value>The default values is <c>null</c>.</value>
        public static readonly BindableProperty LongPressCommandProperty =
            BindableProperty.Create(
                nameof(LongPressCommand),
                typeof(ICommand),
                typeof(SfListView),
                null);

        /// <summary>
        /// Identifies the <see cref="LongPressCommandParameter"/> bindable property.
        /// </summary>
        /// <value>The default values is <c>null</c>.</value>
        public static readonly BindableProperty LongPressCommandParameterProperty =
            BindableProperty.Create(
                nameof(LongPressCommandParameter),
                typeof(object),
                typeof(SfListView),
                null);

        /// <summary>
        /// Identifies the <see cref="TapCommand"/> bindable property.
        /// </summary>
        /// <value>The default values is <c>null</c>.</value>
        public static readonly BindableProperty TapCommandProperty =
            BindableProperty.Create(
                nameof(TapCommand),
                typeof(ICommand),
                typeof(SfListView),
                null);

        /// <summary>
        /// Identifies the <see cref="TapCommandParameter"/> bindable property.
        /// </summary>
        /// <value>The default values is <c>null</c>.</value>
        public static readonly BindableProperty TapCommandParameterProperty =
            BindableProperty.Create(
                nameof(TapCommandParameter),
                typeof(object),
                typeof(SfListView),
                null);

        /// <summary>
        /// Identifies the <see cref="RightTapCommand"/> bindable property.
        /// </summary>
        /// <value>The default values is <c>null</c>.</value>
        public static readonly BindableProperty RightTapCommandProperty =
            BindableProperty.Create(
                nameof(RightTapCommand),
                typeof(ICommand),
                typeof(SfListView),
                null);

        /// <summary>
        /// Identifies the <see cref="RightTapCommandParameter"/> bindable property.
        /// </summary>
        /// <value>The default values is <c>null</c>.</value>
        public static readonly BindableProperty RightTapCommandParameterProperty =
            BindableProperty.Create(
                nameof(RightTapCommandParameter),
                typeof(object),
                typeof(SfListView),
                null);

        /// <summary>
        /// Identifies the <see cref="LoadMoreCommandParameter"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>null</c>.</value>
        public static readonly BindableProperty LoadMoreCommandParameterProperty = BindableProperty.Create(
            nameof(LoadMoreCommandParameter), typeof(object), typeof(SfListView), default(object));

        /// <summary>
        /// Identifies the <see cref="LoadMoreOption"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>LoadMoreOption.None</c>.
        /// </value>
        /// <remarks>
        /// The <c>LoadMoreOption</c> bindable property gets/sets the option used to specify when to load more options.
        /// >The possible values are End, Auto, Manual and None.
        ///       > -End - Invokes the loadmore when the scroll reaches the end.
        ///       > -Auto - Invokes the loadmore when the scroll reaches 80% of the list.
        ///       > -Manual - Invokes the loadmore only when user performs the spring swipe gesture.
        /// Spring swipe gesture invokes the load more when the swipe reaches the threshold length
        ///            and stored it in the loadmore collection.
        ///       > -None - Does not invoke the loadmore.
        /// The default value is <b>LoadMoreOption.None</b>.
        /// </remarks>
        public static readonly BindableProperty LoadMoreOptionProperty = BindableProperty.Create(
            nameof(LoadMoreOption), typeof(LoadMoreOption), typeof(SfListView), Syncfusion.Maui.ListView.LoadMoreOption.None, BindingMode.TwoWay, null, OnLoadMoreOptionChanged);

        /// <summary>
        /// Identifies the <see cref="LoadMorePosition"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>LoadingListItemPosition.End</c>.
        /// </value>
        /// <remarks>
        /// The <c>LoadMorePosition</c> bindable property gets/sets the position of LoadingTemplate which added either at beginning or ending of the ListView.
        /// The possible value is Start and End.
        ///                 - Start - The LoadingTemplate loaded at the beginning(Top or Left) of the ListView after invoke the LoadingTemplate.
        ///                 - End - The LoadingTemplate loaded at the ending(Bottom or Right) of the ListView after invoke the LoadingTemplate.
        /// By default(Vertical), when the spring swipe reach the threshold length value in the end of the ListView,
        /// item will be added in the end of the collection and the LoadingTemplate will be loaded at the end of the SfListView.
        /// The default value is <b>LoadMoreItemPosition.End</b>.
        /// </remarks>
        public static readonly BindableProperty LoadMorePositionProperty = BindableProperty.Create(
            nameof(LoadMorePosition), typeof(LoadMorePosition), typeof(SfListView), Syncfusion.Maui.ListView.LoadMorePosition.End, BindingMode.TwoWay, null, OnLoadMoreItemPositionChanged);

        /// <summary>
        /// Identifies the <see cref="GroupHeaderTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// The <c>GroupHeaderTemplate</c> bindable property gets/sets or sets data template that renders the GroupHeader visual content to the view.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty GroupHeaderTemplateProperty = BindableProperty.Create(
            nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(SfListView), default(DataTemplate), propertyChanged: OnGroupHeaderTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="IsStickyHeader"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>false</c>.
        /// </value>
        /// <remarks>
        /// The <c>IsStickyHeader</c> bindable property gets/sets the value that indicates whether the header of the list must be sticky or not.
        /// The default value is <b>false</b>.
        /// </remarks>
        public static readonly BindableProperty IsStickyHeaderProperty = BindableProperty.Create(
            nameof(IsStickyHeader), typeof(bool), typeof(SfListView), false, BindingMode.TwoWay, null, OnStickyHeaderChanged);

        /// <summary>
        /// Identifies the <see cref="IsStickyFooter"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>false</c>.
        /// </value>
        /// <remarks>
        /// The <c>IsStickyFooter</c> bindable property gets/sets the value that indicates whether the footer of the list must be sticky or not.
        /// The default value is <b>false</b>.
        /// </remarks>
        public static readonly BindableProperty IsStickyFooterProperty = BindableProperty.Create(
            nameof(IsStickyFooter), typeof(bool), typeof(SfListView), false, propertyChanged: OnStickyFooterChanged);

        /// <summary>
        /// Identifies the <see cref="StickyFooterPosition"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>ListViewFooterPosition.Default</c>.
        /// </value>
        /// <remarks>
        /// The <c>StickyFooterPosition</c> bindable property gets/sets the position of the footer in ListView.
        /// The default value is <b>ListViewFooterPosition.Default</b>.
        /// </remarks>
        public static readonly BindableProperty StickyFooterPositionProperty = BindableProperty.Create(
            nameof(StickyFooterPosition), typeof(ListViewFooterPosition), typeof(SfListView), ListViewFooterPosition.Default, BindingMode.TwoWay, null, OnStickyFooterPositionChanged);

        /// <summary>
        /// Identifies the <see cref="IsStickyGroupHeader"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>false</c>.
        /// </value>
        /// <remarks>
        /// The <c>IsStickyGroupHeader</c> bindable property gets/sets the value that indicates whether the group header of the list must be sticky or not.
        /// The default value is <b>false</b>.
        /// </remarks>
        public static readonly BindableProperty IsStickyGroupHeaderProperty = BindableProperty.Create(
            nameof(IsStickyGroupHeader), typeof(bool), typeof(SfListView), false, BindingMode.TwoWay, null, OnStickyGroupHeaderChanged);

        /// <summary>
        /// Identifies the <see cref="AllowGroupExpandCollapse"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>false</c>.
        /// </value>
        /// <remarks>
        /// The <c>AllowGroupExpandCollapse</c> bindable property gets/sets the value that indicates whether to allow expanding and collapsing of the groups.
        /// The default value is <b>false</b>.
        /// </remarks>
        public static readonly BindableProperty AllowGroupExpandCollapseProperty = BindableProperty.Create(
            nameof(AllowGroupExpandCollapse), typeof(bool), typeof(SfListView), false);

        /// <summary>
        /// Identifies the <see cref="DataSource"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// The <c>DataSource</c> bindable property gets/sets the <see cref="Syncfusion.Maui.DataSource.DataSource"/> that holds the collection of data for the SfListView.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(
            nameof(DataSource), typeof(Syncfusion.Maui.DataSource.DataSource), typeof(SfListView), default(Syncfusion.Maui.DataSource.DataSource), BindingMode.TwoWay, null, OnDataSourceChanged);

        /// <summary>
        /// Identifies the <see cref="ItemSpacing"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>0</c>.
        /// </value>
        /// <remarks>
        /// The <c>ItemSpacing</c> bindable property gets/sets the spacing between items in ListView.
        /// The default value is <b>0</b>.
        /// </remarks>
        public static readonly BindableProperty ItemSpacingProperty = BindableProperty.Create(
            nameof(ItemSpacing), typeof(Thickness), typeof(SfListView), new Thickness(0, 0, 0, 0), propertyChanged: OnItemSpacingChanged);

        /// <summary>
        /// Identifies the <see cref="SelectionGesture"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>TouchGesture.Tap</c>.
        /// </value>
        /// <remarks>
        /// The <c>SelectionGesture</c> bindable property gets/sets the gesture to select the item in ListView.
        /// The possible values are Tap and DoubleTap.
        /// By default(Tap), the item will select when you perform the single tap action over item.
        /// When you perform the DoubleTap over an item, the item will select when DoubleTap gesture is set.
        /// Note that when <b>SelectionGesture.DoubleTap</b> mode is set, single-tap selection will no longer work, and double-tap selection
        /// will take precedence over OnItemTapped and OnItemDoubleTapped events and commands. To maintain the default behavior,
        /// the <b>TouchGesture.Tap</b> must be used.
        /// The default value is <b>TouchGesture.Tap</b>.
        /// </remarks>
        public static readonly BindableProperty SelectionGestureProperty = BindableProperty.Create(
            nameof(SelectionGesture), typeof(TouchGesture), typeof(SfListView), TouchGesture.Tap);

        /// <summary>
        /// Identifies the <see cref="SelectionMode"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>SelectionMode.Single</c>.
        /// </value>
        /// <remarks>
        /// The <c>SelectionMode</c> bindable property gets/sets the selection mode of item in ListView.
        /// The possible values are None, Single and Multiple.
        /// By default, select mode set to Single then only one item can be selected at a time.
        /// When the mode set to Multiple then you can select more than one item.
        /// The default value is <b>SelectionMode.Single</b>.
        /// </remarks>
        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create(
            nameof(SelectionMode), typeof(SelectionMode), typeof(SfListView), Syncfusion.Maui.ListView.SelectionMode.Single, propertyChanged: OnSelectionModeChanged);

        /// <summary>
        /// Identifies the <see cref="SelectedItems"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// The <c>SelectedItems</c> bindable property gets/sets the collection of selected items when the <see cref="SelectionMode"/> set to Multiple.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty SelectedItemsProperty = BindableProperty.Create(
            nameof(SelectedItems), typeof(ObservableCollection<object>), typeof(SfListView), default, BindingMode.TwoWay, propertyChanged: OnSelectedItemsChanged);

        /// <summary>
        /// Identifies the <see cref="CurrentItem"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// The <c>CurrentItem</c> bindable property gets/sets the currently selected item when the SelectionMode set to Single.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty CurrentItemProperty = BindableProperty.Create(
            nameof(CurrentItem), typeof(object), typeof(SfListView), default(object), BindingMode.TwoWay, propertyChanged: OnCurrentItemChanged);

        /// <summary>
        /// Identifies the <see cref="SelectedItem"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// The <c>SelectedItem</c> bindable property gets/sets the currently selected item of permanently displayed items when the <see cref="SelectionMode"/> set to Single.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(
            nameof(SelectedItem), typeof(object), typeof(SfListView), default(object), BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);

        /// <summary>
        /// Identifies the <see cref="SelectionBackground"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>SolidColorBrush (ColorCode-EADDFF).</c>.
        /// </value>
        /// <remarks>
        /// The <c>SelectionBackground</c> bindable property gets/sets the background of a selected item.
        /// The default value is <b>SolidColorBrush (ColorCode-EADDFF)</b>.
        /// </remarks>
        public static readonly BindableProperty SelectionBackgroundProperty = BindableProperty.Create(
            nameof(SelectionBackground), typeof(Brush), typeof(SfListView), new SolidColorBrush(Color.FromArgb("#EADDFF")), propertyChanged: OnSelectionBackgroundChanged);

        /// <summary>
        /// Identifies the <see cref="Orientation"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>ItemsLayoutOrientation.Vertical</c>.
        /// </value>
        /// <remarks>
        /// The <c>Orientation</c> bindable property gets/sets the orientation of items in ListView.
        /// The possible values are Vertical and Horizontal.
        /// When Orientation set to Vertical then the items in ListView are arranged in vertical.When Orientation set to Horizontal then the items in ListView are arranged in horizontal.
        /// The default value is <b>ItemsLayoutOrientation.Vertical</b>.
        /// </remarks>
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(
            nameof(Orientation), typeof(ItemsLayoutOrientation), typeof(SfListView), ItemsLayoutOrientation.Vertical, propertyChanged: OnOrientationChanged);



        /// <summary>
        /// Identifies the <see cref="AutoFitMode"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>AutoFitMode.None</c>.
        /// </value>
        /// <remarks>
        /// The <c>AutoFitMode</c> bindable property gets/sets a value indicating whether the content will be automatically fit to the width of the ListView.
        /// The possible values are None, Width and Height.
        /// When AutoFitMode set to Width, the items are measured and arranged based on the its natural size upto the extent to fill the total width of the ListView.
        /// When AutoFitMode set to Height, the items are measured and arranged based on the its natural size upto the extent to fill the total height of the ListView.
        /// When AutoFitMode set to None, the items are measured and arranged based on the it's in-build size(item size & header size) and header and footer view templates will be arranged at natural size.
        /// The default value is <b>AutoFitMode.None</b>.
        /// </remarks>
        public static readonly BindableProperty AutoFitModeProperty = BindableProperty.Create(
            nameof(AutoFitMode), typeof(AutoFitMode), typeof(SfListView), Syncfusion.Maui.ListView.AutoFitMode.None, propertyChanged: OnAutoFitModeChanged);

        /// <summary>
        /// Identifies the <see cref="SelectedItemTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// The <c>SelectedItemTemplate</c> bindable property gets/sets the template to apply a modified style to a selected item when the SelectionMode set to Single.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty SelectedItemTemplateProperty =
            BindableProperty.Create(
                nameof(SelectedItemTemplate),
                typeof(DataTemplate),
                typeof(SfListView),
                default(DataTemplate),
                propertyChanged: OnSelectedItemTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="IsScrollingEnabled"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="BindableProperty"/>. The default value is <c>true</c>.
        /// </value>
        /// <remarks>
        /// The <c>IsScrollingEnabled</c> bindable property gets/sets the value that indicates whether the user can scroll the list.
        /// The default value is <b>true</b>.
        /// </remarks>
        public static readonly BindableProperty IsScrollingEnabledProperty = BindableProperty.Create(
           nameof(IsScrollingEnabled), typeof(bool), typeof(SfListView), true);

        /// <summary>
        /// Identifies the <see cref="SelectionChangedCommand"/> bindable property. Returns the
        /// <see cref="BindableProperty"/> object for the <see cref="SelectionChangedCommand"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// The <c>SelectionChangedCommand</c> bindable property gets/sets the command that will be invoked when user select/unselect an item.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty SelectionChangedCommandProperty =
            BindableProperty.Create(
                nameof(SelectionChangedCommand),
                typeof(ICommand),
                typeof(SfListView),
                null);

        /// <summary>
        /// Identifies the <see cref="SelectionChangedCommandParameter"/> bindable property. Returns the
        /// <see cref="BindableProperty"/> object for the <see cref="SelectionChangedCommandParameter"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// The <c>SelectionChangedCommandParameter</c> bindable property gets/sets a parameter that can be used by a command.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty SelectionChangedCommandParameterProperty =
            BindableProperty.Create(
                nameof(SelectionChangedCommandParameter),
                typeof(object),
                typeof(SfListView),
                null);

        /// <summary>
        /// Identifies the <see cref="ItemsSourceChangeCachingStrategy"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="BindableProperty"/>. The default value is <c>ItemsSourceChangeCacheStrategy.RecycleItems</c>.
        /// </value>
        /// <remarks>
        /// The <c>ItemsSourceChangeCachingStrategy</c> bindable property gets/sets a value the way to modify the cached elements when the items source is changed at runtime. Possible values are RecycleItems, ClearItems.
        /// When <see cref="ItemsSourceChangeCachingStrategy"/> is set to ClearItems, the items which is currently available in cache will be removed from the layout, the removed items are recycled further if it is included in arranged bounds.
        /// When <see cref="ItemsSourceChangeCachingStrategy"/> is set to RecycleItems, the items which is currently available in cache will be retained within the layout.
        /// The default value is <b>ItemsSourceChangeCacheStrategy.RecycleItems</b>.
        /// </remarks>
        public static readonly BindableProperty ItemsSourceChangeCachingStrategyProperty =
            BindableProperty.Create(
                nameof(ItemsSourceChangeCachingStrategy),
                typeof(ItemsSourceChangeCachingStrategy),
                typeof(SfListView),
                Syncfusion.Maui.ListView.ItemsSourceChangeCachingStrategy.RecycleItems);

        /// <summary>
        /// Identifies the <see cref="CachingStrategy"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>CachingStrategy.RecycleTemplate</c>.
        /// </value>
        /// <remarks>
        /// The <c>CachingStrategy</c> bindable property gets/sets the mode used to reuse the caching arrange views while reloading the ListView.
        /// The possible values are RecycleTemplate and RetainElement.
        /// Recycling and Retaining are the strategies to cache the instances to reuse while reloading ListView. The
        /// default strategy is <b>CachingStrategy.RecycleTemplate</b> that reuses the instances based on the type of views. When performance is one of the
        /// major concerns, the <b>CachingStrategy.RetainElement></b> could be set which does not reuse the instances until the removed instances count exceeds the cache count.
        /// The default value is <b>CachingStrategy.RecycleTemplate</b>.
        /// </remarks>
        public static readonly BindableProperty CachingStrategyProperty =
            BindableProperty.Create(
                nameof(CachingStrategy),
                typeof(CachingStrategy),
                typeof(SfListView),
                Syncfusion.Maui.ListView.CachingStrategy.RecycleTemplate);

        /// <summary>
        /// Identifies the <see cref="ScrollBarVisibility"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>ScrollBarVisibility.Default</c>.
        /// </value>
        /// <remarks>
        /// The <c>ScrollBarVisibility</c> bindable property gets/sets a value indicating the appearance of the scroll bar.
        /// The possible values that shows in upper right corner is Default, Always, Never.
        /// When ScrollBarVisibility property is set to Default, the scroll bar appears only when the user scrolls the ListView and fades off before it reaches its ends.
        /// When ScrollBarVisibility property is set to Always, the scroll bar will appear time and again when the user scrolls the ListView.
        /// When ScrollBarVisibility property is set to Never, the scroll bar will never appear when the user scrolls the ListView.
        /// The  Default value is <b>ScrollBarVisibility.Default</b>.
        /// </remarks>
        public static readonly BindableProperty ScrollBarVisibilityProperty =
            BindableProperty.Create(
                nameof(ScrollBarVisibility),
                typeof(ScrollBarVisibility),
                typeof(SfListView),
                ScrollBarVisibility.Default,
                propertyChanged: OnScrollBarVisibilityChanged);

        /// <summary>
        /// Identifies the <see cref="EmptyView"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// <para>
        /// The <c>EmptyView</c> bindable property gets/sets specifies a content to display when the <see cref="SfListView"/> instance has no data.
        /// </para>
        /// <para>
        /// The content can be either be a string which specifies a simple text, or a <see cref="View"/> object or
        /// a <see cref="DataTemplate"/> when <see cref="EmptyViewTemplate"/> property also set.
        /// </para>
		/// <para>
		/// Note: The <see cref="EmptyView"/> will be set to a <see cref="DataTemplate"/> then, the <see cref="EmptyViewTemplate"/> also want to set.
		/// </para>
		/// The default value is <b>null</b>.
		/// </remarks>
        public static readonly BindableProperty EmptyViewProperty =
            BindableProperty.Create(
                nameof(EmptyView),
                typeof(object),
                typeof(SfListView),
                default(object),
                propertyChanged: OnEmptyViewChanged);

        /// <summary>
        /// Identifies the <see cref="EmptyViewTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// The <c>EmptyViewTemplateProperty</c> bindable property gets/sets the <see cref="EmptyView"/> when it is an instance of <see cref="DataTemplate"/>.
        /// </remarks>
        public static readonly BindableProperty EmptyViewTemplateProperty =
            BindableProperty.Create(
                nameof(EmptyViewTemplate),
                typeof(DataTemplate),
                typeof(SfListView),
                default(DataTemplate),
                propertyChanged: OnEmptyViewTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="CanMaintainScrollPosition"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>false</c>.
        /// </value>
        /// <remarks>
        /// The <c>CanMaintainScrollPositionProperty</c> bindable property gets/sets a value that indicates whether the scroll position is maintained while adding and removing items to ListView.
        /// The default value is <b>false</b>.
        /// </remarks>
        public static readonly BindableProperty CanMaintainScrollPositionProperty =
            BindableProperty.Create(
                nameof(CanMaintainScrollPosition),
                typeof(bool),
                typeof(SfListView),
                default(bool),
                BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="DragStartMode"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>DragStartMode.None</c>.
        /// </value>
        /// <remarks>
        /// The <c>DragStartModeProperty</c> bindable property gets/sets the mode to determine when the dragging operation should be started.
        /// The possible modes are None, OnTouchHoldAndDrag, and DragHandle.
        /// When DragStartMode is set to None, dragging will not be possible from the items.
        /// When DragStartMode is set to OnTouchHoldAndDrag, the drag operation will be initiated after a long press gesture and will be ready to drag, allowing the user to reorder items with a dragging gesture.
        /// When DragStartMode is set to DragHandle, the drag operation will be triggered by the drag handle view at the start of the item.
        /// The default value is <b>DragStartMode.None</b>.
        /// </remarks>
        public static readonly BindableProperty DragStartModeProperty =
            BindableProperty.Create(
                nameof(DragStartMode),
                typeof(DragStartMode),
                typeof(SfListView),
                DragStartMode.None,
                propertyChanged: OnDragStartModeChanged);

        /// <summary>
        /// Identifies the <see cref="DragItemTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// An optional value of type <see cref="Microsoft.Maui.Controls.BindableProperty"/>. The default value is <c>null</c>.
        /// </value>
        /// <remarks>
        /// The <c>DragItemTemplate</c> bindable property gets/sets the DataTemplate used to customize the dragging view of item.
        /// The default value is <b>null</b>.
        /// </remarks>
        public static readonly BindableProperty DragItemTemplateProperty = BindableProperty.Create(
            nameof(DragItemTemplate), typeof(DataTemplate), typeof(SfListView), default(DataTemplate));

        /// <summary>
        /// Identifies the <see cref="EnableLiquidGlassEffect"/> bindable property.
        /// </summary>
        /// <value>The default value is <c>false</c>.</value>
        public static readonly BindableProperty EnableLiquidGlassEffectProperty =
            BindableProperty.Create(
                nameof(EnableLiquidGlassEffect),
                typeof(bool),
                typeof(SfListView),
                false,
                BindingMode.OneWay,
                null,
                OnEnableLiquidGlassEffectChanged);

        #endregion

        #region Internal Properties

        /// <summary>
        /// Internal, so code outside this assembly cannot use this identifier. The registered name
        /// comes from nameof on the CLR wrapper, so renaming the wrapper also renames the property,
        /// and any binding path that still uses the old string stops resolving.
        /// </summary>
        internal static readonly BindableProperty AllowKeyboardNavigationProperty = BindableProperty.Create(
           nameof(AllowKeyboardNavigation), typeof(bool), typeof(SfListView), default(bool));

        /// <summary>
        /// The default brush is created once, when the static field is initialised, and every
        /// SfListView still on the default shares that same instance. Changing its Color in place
        /// would repaint every such list, so assign a new brush instead.
        /// </summary>
        internal static readonly BindableProperty MouseHoverColorProperty = BindableProperty.Create(
           nameof(MouseHoverColor), typeof(Brush), typeof(SfListView), new SolidColorBrush(Color.FromArgb("#141C1B1F")));

        /// <summary>
        /// Same shared-default rule as MouseHoverColor: replace the brush rather than mutate it. No
        /// change callback is registered here either.
        /// </summary>
        internal static readonly BindableProperty RippleColorProperty = BindableProperty.Create(
           nameof(RippleColor), typeof(Brush), typeof(SfListView), new SolidColorBrush(Color.FromArgb("#1F1C1B1F")));

        /// <summary>
        /// The default must be a boxed double. BindableProperty.Create rejects a default whose type
        /// does not match the return type, so writing 1 (an int) instead of 1.2 would throw while
        /// the static fields initialise, and the whole type would fail to load.
        /// </summary>
        internal static readonly BindableProperty FocusBorderThicknessProperty = BindableProperty.Create(
           nameof(FocusBorderThickness), typeof(double), typeof(SfListView), defaultValue: 1.2, propertyChanged: OnFocusBorderThicknessChanged);

        /// <summary>
        /// With six hex digits, FromArgb reads RRGGBB with full alpha. The focus border is
        /// therefore drawn opaque in the same RGB that the hover and ripple brushes use at low
        /// alpha.
        /// </summary>
        internal static readonly BindableProperty FocusBorderColorProperty = BindableProperty.Create(
           nameof(FocusBorderColor), typeof(Color), typeof(SfListView), Color.FromArgb("#1C1B1F"), propertyChanged: OnFocusBorderColorChanged);

        /// <summary>
        /// Default true. This is a separate property from ScrollBarVisibility, which registers
        /// OnScrollBarVisibilityChanged. This one registers no callback, so writing it only stores
        /// the value and raises PropertyChanged.
        /// </summary>
        internal static readonly BindableProperty IsScrollBarVisibleProperty = BindableProperty.Create(
           nameof(IsScrollBarVisible), typeof(bool), typeof(SfListView), defaultValue: true);

        #endregion
    }
}
