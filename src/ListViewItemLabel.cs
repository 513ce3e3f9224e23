using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView.Helpers;

namespace Syncfusion.Maui.ListView;
/// <summary>
/// Represents a label control for displaying the content of a ListView item.
/// </summary>
/// <remarks>
/// This label manages the text color, font size and background of ListView items through theme resources.
/// </remarks>
internal partial class ListViewItemLabel : Label
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ListViewItemLabel"/> class.
    /// </summary>
    /// <param name="listViewItem">The ListView item container this label is associated with.</param>
    /// <remarks>
    /// Sets default properties and binds color and font size properties to theme resources for dynamic updates.
    /// </remarks>
    public ListViewItemLabel(ListViewItem listViewItem)
    {
        // These start from the bindable defaults; the change callbacks replace them once the theme
        // resources resolve.
        this.TextColor = ListViewItemDefaultTextColor;
        this.FontSize = ListViewItemDefaultFontSize;
        this.Margin = 16;
        this.VerticalOptions = LayoutOptions.Center;
        // Dynamic resources tie these properties to theme keys, so a theme change reaches
        // TextColor and FontSize through the change callbacks.
        this.SetDynamicResource(ListViewItemDefaultTextColorProperty, "SfListViewNormalListViewItemTextColor");
        this.SetDynamicResource(ListViewItemDefaultFontSizeProperty, "SfListViewNormalListViewItemFontSize");
        this.SetDynamicResource(ListViewItemDefaultBackgroundColorProperty, "SfListViewNormalListViewItemBackground");
        // The background goes on the item container rather than the label, so the whole row is
        // filled.
        listViewItem.Background = new SolidColorBrush(ListViewItemDefaultBackgroundColor);
    }

    /// <summary>
    /// Gets or sets the binding property for the default text color of the label.
    /// </summary>
    internal static readonly BindableProperty ListViewItemDefaultTextColorProperty =
                            BindableProperty.Create(
                                nameof(ListViewItemDefaultTextColor),
                                typeof(Color),
                                typeof(ListViewItemLabel),
                                Color.FromArgb("#1C1B1F"),
                                BindingMode.OneWay,
                                null,
                                OnListViewItemDefaultTextColorChanged);

    /// <summary>
    /// The binding property for the default font size of the label.
    /// </summary>
    internal static readonly BindableProperty ListViewItemDefaultFontSizeProperty =
                            BindableProperty.Create(
                                nameof(ListViewItemDefaultFontSize),
                                typeof(double),
                                typeof(ListViewItemLabel),
                                16.0,
                                BindingMode.OneWay,
                                null,
                                OnListViewItemDefaultFontSizeChanged);

    /// <summary>
    /// The binding property for the default background color of the label.
    /// </summary>
    internal static readonly BindableProperty ListViewItemDefaultBackgroundColorProperty =
                            BindableProperty.Create(
                                nameof(ListViewItemDefaultBackgroundColor),
                                typeof(Color),
                                typeof(ListViewItemLabel),
                                Colors.Transparent,
                                BindingMode.OneWay,
                                null,
                                OnListViewItemDefaultBackgroundColorChanged);

    /// <summary>
    /// Gets or sets the default text color of the label.
    /// </summary>
    internal Color ListViewItemDefaultTextColor
    {
        get => (Color)this.GetValue(ListViewItemDefaultTextColorProperty);
        set => this.SetValue(ListViewItemDefaultTextColorProperty, value);
    }

    /// <summary>
    /// Gets or sets the default font size of the label.
    /// </summary>
    internal double ListViewItemDefaultFontSize
    {
        get => (double)this.GetValue(ListViewItemDefaultFontSizeProperty);
        set => this.SetValue(ListViewItemDefaultFontSizeProperty, value);
    }

    /// <summary>
    /// Gets or sets the default background color of the label.
    /// </summary>
    internal Color ListViewItemDefaultBackgroundColor
    {
        get => (Color)this.GetValue(ListViewItemDefaultBackgroundColorProperty);
        set => this.SetValue(ListViewItemDefaultBackgroundColorProperty, value);
    }

    /// <summary>
    /// Handles the changing of the <see cref="ListViewItemDefaultTextColorProperty"/> property.
    /// </summary>
    /// <param name="bindable">The <see cref="ListViewItemLabel"/> instance.</param>
    /// <param name="oldValue">The previous text color value.</param>
    /// <param name="newValue">The new text color value.</param>
    static void OnListViewItemDefaultTextColorChanged(BindableObject bindable, object oldValue, object newValue)
    {
        (bindable as ListViewItemLabel).TextColor = (bindable as ListViewItemLabel).ListViewItemDefaultTextColor;
    }

    /// <summary>
    /// Handles the changing of the <see cref="ListViewItemDefaultBackgroundColorProperty"/> property.
    /// </summary>
    /// <param name="bindable">The <see cref="ListViewItemLabel"/> instance.</param>
    /// <param name="oldValue">The previous background color value.</param>
    /// <param name="newValue">The new background color value.</param>
    static void OnListViewItemDefaultBackgroundColorChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var listViewItemLabel = bindable as ListViewItemLabel;

        // Parent stays null until the label is added to an item. Until then only the color the
        // constructor already set applies.
        if (listViewItemLabel.Parent != null)
        {
            (listViewItemLabel.Parent as ListViewItem).Background = new SolidColorBrush(listViewItemLabel.ListViewItemDefaultBackgroundColor);
        }
    }

    /// <summary>
    /// Handles the changing of the <see cref="ListViewItemDefaultFontSizeProperty"/> property.
    /// </summary>
    /// <param name="bindable">The <see cref="ListViewItemLabel"/> instance.</param>
    /// <param name="oldValue">The previous font size value.</param>
    /// <param name="newValue">The new font size value.</param>
    static void OnListViewItemDefaultFontSizeChanged(BindableObject bindable, object oldValue, object newValue)
    {
        (bindable as ListViewItemLabel).FontSize = (bindable as ListViewItemLabel).ListViewItemDefaultFontSize;
    }
}
