using Syncfusion.Maui.Core;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView;
/// <summary>
/// Represents a button control for loading more items in the ListView.
/// </summary>
/// <remarks>
/// This button manages text color, font size, background color, and telemetry logging.
/// </remarks>
internal class LoadMoreButton : Button
{
    /// <summary>
    /// Gets or sets the ListView associated with this button.
    /// </summary>
    internal SfListView ListView;

    /// <summary>
    /// Initializes a new instance of the <see cref="LoadMoreButton"/> class.
    /// </summary>
    /// <param name="listView">The ListView associated with this button.</param>
    /// <remarks>
    /// Sets default properties and wires up event handlers.
    /// </remarks>
    public LoadMoreButton(SfListView listView)
    {
        this.ListView = listView;
        this.TextColor = LoadMoreTextColor;
        this.FontSize = LoadMoreFontSize;
        // A corner radius of 20, half of the 40 height, gives the 116-wide button fully rounded
        // ends.
        this.HeightRequest = 40;
        this.WidthRequest = 116;
        this.CornerRadius = 20;
        this.VerticalOptions = LayoutOptions.Center;
        // This uses the bindable default; the themed value replaces it through the background
        // callback.
        this.Background = new SolidColorBrush(LoadMoreButtonBackgroundColor);
        this.WireEvents();
        // Dynamic resources are set after the initial values, so resolved theme values overwrite
        // them through the callbacks.
        this.SetDynamicResource(LoadMoreTextColorProperty, "SfListViewNormalLoadMoreItemTextColor");
        this.SetDynamicResource(LoadMoreButtonBackgroundColorProperty, "SfListViewNormalLoadMoreButtonBackground");
        this.SetDynamicResource(LoadMoreFontSizeProperty, "SfListViewNormalLoadMoreItemFontSize");
    }

    /// <summary>
    /// Gets or sets the binding property for the load more button text color.
    /// </summary>
    internal static readonly BindableProperty LoadMoreTextColorProperty =
           BindableProperty.Create(nameof(LoadMoreTextColor), typeof(Color), typeof(LoadMoreButton), Color.FromArgb("#FFFFFF"), BindingMode.OneWay, null, OnLoadMoreTextColorChanged);

    /// <summary>
    /// Gets or sets the binding property for the load more button font size.
    /// </summary>
    internal static readonly BindableProperty LoadMoreFontSizeProperty =
           BindableProperty.Create(nameof(LoadMoreFontSize), typeof(double), typeof(LoadMoreButton), 14d, BindingMode.OneWay, null, OnLoadMoreFontSizeChanged);

    /// <summary>
    /// Gets or sets the binding property for the load more button background color.
    /// </summary>
    internal static readonly BindableProperty LoadMoreButtonBackgroundColorProperty =
           BindableProperty.Create(nameof(LoadMoreButtonBackgroundColor), typeof(Color), typeof(LoadMoreButton), Color.FromArgb("#6750A4"), BindingMode.OneWay, null, OnLoadMoreButtonBackgroundColorChanged);

    /// <summary>
    /// Gets or sets the text color of the Load More button.
    /// </summary>
    internal Color LoadMoreTextColor
    {
        get => (Color)this.GetValue(LoadMoreTextColorProperty);
        set => this.SetValue(LoadMoreTextColorProperty, value);
    }

    /// <summary>
    /// Gets or sets the font size of the Load More button.
    /// </summary>
    internal double LoadMoreFontSize
    {
        get => (double)this.GetValue(LoadMoreFontSizeProperty);
        set => this.SetValue(LoadMoreFontSizeProperty, value);
    }

    /// <summary>
    /// Gets or sets the background color of the Load More button.
    /// </summary>
    internal Color LoadMoreButtonBackgroundColor
    {
        get => (Color)this.GetValue(LoadMoreButtonBackgroundColorProperty);
        set => this.SetValue(LoadMoreButtonBackgroundColorProperty, value);
    }

    /// <summary>
    /// Handles the changing of the <see cref="LoadMoreTextColorProperty"/> property.
    /// </summary>
    /// <param name="bindable">The <see cref="LoadMoreButton"/> instance.</param>
    /// <param name="oldValue">The previous text color value.</param>
    /// <param name="newValue">The new text color value.</param>
    private static void OnLoadMoreTextColorChanged(BindableObject bindable, object oldValue, object newValue)
    {
        (bindable as LoadMoreButton).TextColor = (bindable as LoadMoreButton).LoadMoreTextColor;
    }

    /// <summary>
    /// Handles the changing of the <see cref="LoadMoreFontSizeProperty"/> property.
    /// </summary>
    /// <param name="bindable">The <see cref="LoadMoreButton"/> instance.</param>
    /// <param name="oldValue">The previous font size value.</param>
    /// <param name="newValue">The new font size value.</param>
    private static void OnLoadMoreFontSizeChanged(BindableObject bindable, object oldValue, object newValue)
    {
        (bindable as LoadMoreButton).FontSize = (bindable as LoadMoreButton).LoadMoreFontSize;
    }

    /// <summary>
    /// Handles the changing of the <see cref="LoadMoreButtonBackgroundColorProperty"/> property.
    /// </summary>
    /// <param name="bindable">The <see cref="LoadMoreButton"/> instance.</param>
    /// <param name="oldValue">The previous background color value.</param>
    /// <param name="newValue">The new background color value.</param>
    private static void OnLoadMoreButtonBackgroundColorChanged(BindableObject bindable, object oldValue, object newValue)
    {
        (bindable as LoadMoreButton).Background = new SolidColorBrush((bindable as LoadMoreButton).LoadMoreButtonBackgroundColor);
    }

    /// <summary>
    /// Wires up event handlers for the button.
    /// </summary>
    private void WireEvents()
    {
        this.Clicked += LoadMoreViewButton_Clicked;
    }

    /// <summary>
    /// Handles the Clicked event of the LoadMoreViewButton.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    /// <remarks>
    /// Clears the key focus state of the load more item, logs telemetry analytics, and executes LoadMoreCommand.
    /// </remarks>
    private void LoadMoreViewButton_Clicked(object? sender, EventArgs e)
    {
        // Without the ListView, its selection controller or its layout the click does nothing, and
        // the command does not run.
        if (this.ListView is null || this.ListView.SelectionController is null || this.ListView.ItemsLayout is null)
        {
            return;
        }

        // Key focus is cleared only when the load-more row is the current item, so no focus
        // highlight stays on it after new items arrive.
        if (this.ListView.CurrentItem == this.ListView.LoadMoreData)
        {
            this.ListView.SelectionController.IsInKeyFocus = false;
            ListViewItemInfoBase loadMoreItem = this.ListView.ItemsLayout.GetLoadMoreItem();
            // Clearing IsBorderSelected stops the load-more item from drawing its focus border.
            if (loadMoreItem != null && loadMoreItem.Element != null && loadMoreItem.Element.IsBorderSelected)
            {
                loadMoreItem.Element.IsBorderSelected = false;
            }
        }

        // Usage is logged on every click that passes the guard, before the command runs.
        TelemetryHelper.LogTelemetry(this.ListView, typeof(SfListView), TelemetryComponentName.LoadMore, true, "LoadMore", "ESUISDK");
        // LoadMoreCommandParameter is passed to the command unchanged.
        this.ListView.LoadMoreCommand.Execute(this.ListView.LoadMoreCommandParameter);
    }
}
