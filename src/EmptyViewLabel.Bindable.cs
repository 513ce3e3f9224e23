using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
	/// <summary>
	/// Holds the bindable properties of the label that displays the text of the empty view, tied to theme keys.
	/// </summary>
	internal partial class EmptyViewLabel
	{
		#region Bindable properties
		/// <summary>
		/// The bindable property of the text color of the empty view.
		/// </summary>
		internal static readonly BindableProperty EmptyViewTextColorProperty =
			BindableProperty.Create(nameof(EmptyViewTextColor), typeof(Color), typeof(EmptyViewLabel), Color.FromArgb("#1C1B1F"), BindingMode.OneWay, null, OnEmptyViewTextColorChanged);

		/// <summary>
		/// The bindable property of the font size of the empty view.
		/// </summary>
		internal static readonly BindableProperty EmptyViewFontSizeProperty =
			BindableProperty.Create(nameof(EmptyViewFontSize), typeof(double), typeof(EmptyViewLabel), 14d, BindingMode.OneWay, null, OnEmptyViewFontSizeChanged);

		/// <summary>
		/// The bindable property of the background color of the empty view.
		/// </summary>
		internal static readonly BindableProperty EmptyViewBackgroundColorProperty =
			BindableProperty.Create(nameof(EmptyViewBackgroundColor), typeof(Color), typeof(EmptyViewLabel), Colors.Transparent, BindingMode.OneWay, null, OnEmptyViewBackgroundColorChanged);
		#endregion

		#region Property
		/// <summary>
		/// Gets the list view whose empty view the label shows, once the label is in the list view.
		/// </summary>
		internal SfListView? ListView { get; private set; }
		#endregion

		#region Methods
		/// <summary>
		/// Finds the list view once the label is loaded, ties the label's look to the theme keys and applies it.
		/// </summary>
		/// <param name="sender">The label.</param>
		/// <param name="e">The event data.</param>
		private void OnBindingContextChanged(object? sender, EventArgs e)
		{
			this.ListView = (this.Parent as ListViewItem)?.ListViewItemInfo?.ListView;
			this.SetDynamicResource(EmptyViewTextColorProperty, "SfListViewNormalEmptyViewTextColor");
			this.SetDynamicResource(EmptyViewFontSizeProperty, "SfListViewNormalEmptyViewFontSize");
			this.SetDynamicResource(EmptyViewBackgroundColorProperty, "SfListViewNormalEmptyViewBackground");
			this.EmptyViewTextColor = (Color)this.GetValue(EmptyViewTextColorProperty);
			this.EmptyViewFontSize = (double)this.GetValue(EmptyViewFontSizeProperty);
			this.EmptyViewBackgroundColor = (Color)this.GetValue(EmptyViewBackgroundColorProperty);
		}
		#endregion
	}
}
