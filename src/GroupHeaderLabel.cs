using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView;
/// <summary>
/// Represents a label control for displaying the content of a group header item in the ListView.
/// </summary>
/// <remarks>
/// This label handles text color, font size and background color changes for group header items.
/// Note: The background color is applied to the parent group header item.
/// </remarks>
internal partial class GroupHeaderLabel : Label
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GroupHeaderLabel"/> class.
    /// </summary>
    /// <param name="groupHeaderItem">The ListView item container this label is associated with.</param>
    /// <remarks>
    /// Sets default text color, font size, and margin for group header items.
    /// Binds color and font size properties to theme resources for dynamic updates.
    /// </remarks>
    public GroupHeaderLabel(ListViewItem groupHeaderItem)
    {
        // These start from the bindable defaults and are replaced through the callbacks when the
        // theme keys resolve.
        this.TextColor = this.GroupHeaderTextColor;
        this.FontSize = GroupHeaderFontSize;
        // Only vertical margin is set here, so horizontal placement is left to the containing
        // item.
        this.Margin = new Thickness(0, 8, 0, 8);
        // A theme change reaches TextColor and FontSize through the change callbacks rather than
        // by direct binding.
        this.SetDynamicResource(GroupHeaderTextColorProperty, "SfListViewNormalGroupHeaderItemTextColor");
        this.SetDynamicResource(GroupHeaderFontSizeProperty, "SfListViewNormalGroupHeaderItemFontSize");
        this.SetDynamicResource(GroupHeaderBackgroundColorProperty, "SfListViewNormalGroupHeaderItemBackground");
        // The header's background is painted on its item container, so the full header row takes
        // the color.
        groupHeaderItem.Background = new SolidColorBrush(this.GroupHeaderBackgroundColor);
    }

    /// <summary>
    /// Gets or sets the binding property for the group header text color.
    /// </summary>
    internal static readonly BindableProperty GroupHeaderTextColorProperty =
           BindableProperty.Create(nameof(GroupHeaderTextColor), typeof(Color), typeof(GroupHeaderLabel), Color.FromArgb("#1C1B1F"), BindingMode.OneWay, null, OnGroupHeaderTextColorChanged);

    /// <summary>
    /// Gets or sets the binding property for the group header font size.
    /// </summary>
    internal static readonly BindableProperty GroupHeaderFontSizeProperty =
           BindableProperty.Create(nameof(GroupHeaderFontSize), typeof(double), typeof(GroupHeaderLabel), 14d, BindingMode.OneWay, null, OnGroupHeaderFontSizeChanged);

    /// <summary>
    /// Gets or sets the binding property for the group header background color.
    /// </summary>
    internal static readonly BindableProperty GroupHeaderBackgroundColorProperty =
           BindableProperty.Create(nameof(GroupHeaderBackgroundColor), typeof(Color), typeof(GroupHeaderLabel), Colors.Transparent, BindingMode.OneWay, null, OnGroupHeaderBackgroundColorChanged);

    /// <summary>
    /// Gets or sets the text color of the label.
    /// </summary>
    internal Color GroupHeaderTextColor
    {
        get => (Color)this.GetValue(GroupHeaderTextColorProperty);
        set => this.SetValue(GroupHeaderTextColorProperty, value);
    }

    /// <summary>
    /// Gets or sets the font size of the label.
    /// </summary>
    internal double GroupHeaderFontSize
    {
        get => (double)this.GetValue(GroupHeaderFontSizeProperty);
        set => this.SetValue(GroupHeaderFontSizeProperty, value);
    }

    /// <summary>
    /// Gets or sets the background color of the group header item.
    /// </summary>
    internal Color GroupHeaderBackgroundColor
    {
        get => (Color)this.GetValue(GroupHeaderBackgroundColorProperty);
        set => this.SetValue(GroupHeaderBackgroundColorProperty, value);
    }

    /// <summary>
    /// Handles change in the group header <see cref="GroupHeaderTextColor"/>.
    /// </summary>
    /// <param name="bindable">The <see cref="GroupHeaderLabel"/> instance.</param>
    /// <param name="oldValue">The previous text color value.</param>
    /// <param name="newValue">The new text color value.</param>
    private static void OnGroupHeaderTextColorChanged(BindableObject bindable, object oldValue, object newValue)
    {
        (bindable as GroupHeaderLabel).TextColor = (bindable as GroupHeaderLabel).GroupHeaderTextColor;
    }

    /// <summary>
    /// Handles change in the group header <see cref="GroupHeaderFontSize"/>.
    /// </summary>
    /// <param name="bindable">The <see cref="GroupHeaderLabel"/> instance.</param>
    /// <param name="oldValue">The previous font size value.</param>
    /// <param name="newValue">The new font size value.</param>
    private static void OnGroupHeaderFontSizeChanged(BindableObject bindable, object oldValue, object newValue)
    {
        (bindable as GroupHeaderLabel).FontSize = (bindable as GroupHeaderLabel).GroupHeaderFontSize;
    }

    /// <summary>
    /// Handles the changing of the <see cref="GroupHeaderBackgroundColor"/> property.
    /// </summary>
    /// <param name="bindable">The <see cref="GroupHeaderLabel"/> instance.</param>
    /// <param name="oldValue">The previous background color value.</param>
    /// <param name="newValue">The new background color value.</param>
    private static void OnGroupHeaderBackgroundColorChanged(BindableObject bindable, object oldValue, object newValue)
    {
        GroupHeaderLabel groupHeaderLabel = bindable as GroupHeaderLabel;

        // Without a parent there is no container to recolor yet, so the change is not applied
        // here.
        if (groupHeaderLabel.Parent != null)
        {
            (groupHeaderLabel.Parent as ListViewItem).Background = new SolidColorBrush(groupHeaderLabel.GroupHeaderBackgroundColor);
        }
    }
}
