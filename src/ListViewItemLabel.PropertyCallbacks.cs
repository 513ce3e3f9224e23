using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView;
namespace Syncfusion.Maui.ListView
{
	/// <summary>
	/// Represents the label that displays the text of a list view item.
	/// </summary>
	internal partial class ListViewItemLabel : Label
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ListViewItemLabel" /> class.
		/// </summary>
		/// <param name="listViewItem">The list view item type.</param>
		public ListViewItemLabel(ListViewItem listViewItem)
		{
			// The binding-context handler runs again once the label is loaded, so settings take
			// effect when the label joins the visual tree, not only when its context changes.
			this.Loaded += this.OnBindingContextChanged;
		}
		#endregion
		#region property internal
		/// <summary>
		/// Sets defaultTextColor.
		/// </summary>
		internal Color ListViewItemDefaultTextColor {  set { this.TextColor = value; } }

		/// <summary>
		/// Sets item default fontsize.
		/// </summary>
		internal double ListViewItemDefaultFontSize {  set { this.FontSize = value; } }

		/// <summary>
		/// Sets item default background.
		/// </summary>
		internal Color ListViewItemDefaultBackgroundColor {  set { this.BackgroundColor = value; } }
		#endregion
		#region Property callbacks

		/// <summary>
		/// Defines the method to invoke when the <see cref="ListViewItemDefaultTextColor"/> property is changed.
		/// </summary>
		/// <param name="bindable">The bindable object.</param>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		static void OnListViewItemDefaultTextColorChanged(BindableObject bindable, object oldValue, object newValue)
		{
			// The callback is static and shared, so the label is recovered from the bindable that
			// raised the change.
			var listViewItem = bindable as ListViewItemLabel;
			// While ListView is null the new colour is not applied here, and the label keeps its
			// current TextColor.
			if (listViewItem.ListView != null)
			{
				// The property is write-only and forwards straight to Label.TextColor, so reading
				// back uses TextColor itself.
				listViewItem.ListViewItemDefaultTextColor = (Color)newValue;
			}
		}

		/// <summary>
		/// Defines the method to invoke when the <see cref="ListViewItemDefaultBackgroundColor"/> property is changed.
		/// </summary>
		/// <param name="bindable">The bindable object.</param>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		static void OnListViewItemDefaultBackgroundColorChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var listViewItem = bindable as ListViewItemLabel;
			// The same ListView guard applies: with no ListView the background colour change is
			// ignored by this callback.
			if (listViewItem.ListView != null)
			{
				listViewItem.ListViewItemDefaultBackgroundColor = (Color)newValue;
			}
		}

		/// <summary>
		/// Defines the method to invoke when the <see cref="ListViewItemDefaultFontSize"/> property is changed.
		/// </summary>
		/// <param name="bindable">The bindable object.</param>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		static void OnListViewItemDefaultFontSizeChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var listViewItem = bindable as ListViewItemLabel;
			// The same ListView guard applies to font size changes.
			if (listViewItem.ListView != null)
			{
				// Unboxing requires newValue to be a boxed double; any other numeric type throws
				// InvalidCastException.
				listViewItem.ListViewItemDefaultFontSize = (double)newValue;
			}
		}
		#endregion
	}
}
