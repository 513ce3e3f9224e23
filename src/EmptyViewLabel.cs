using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
	/// <summary>
	/// Represents the label that displays the text of the empty view.
	/// </summary>
	internal partial class EmptyViewLabel : Label
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="EmptyViewLabel" /> class.
		/// </summary>
		/// <param name="emptyViewItem">The list view item type.</param>
		public EmptyViewLabel(ListViewItem emptyViewItem)
		{
			// The handler is attached to Loaded so the empty-view label picks up its settings once
			// it is in the visual tree.
			this.Loaded += this.OnBindingContextChanged;
		}
		#endregion
		#region property
		/// <summary>
		/// Sets EmptyViewTextColor.
		/// </summary>
		internal Color EmptyViewTextColor {  set { this.TextColor = value; } }

		/// <summary>
		/// Sets empty view default fontsize.
		/// </summary>
		internal double EmptyViewFontSize {  set { this.FontSize = value; } }

		/// <summary>
		/// Sets empty view default background.
		/// </summary>
		internal Color EmptyViewBackgroundColor {  set { this.BackgroundColor = value; } }
		#endregion

		#region Property callbacks
		/// <summary>
		/// Defines the method to invoke when the <see cref="EmptyViewTextColor"/> property is changed.
		/// </summary>
		/// <param name="bindable">The bindable object.</param>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		static void OnEmptyViewTextColorChanged(BindableObject bindable, object oldValue, object newValue)
		{
			// The static callback recovers the empty-view label from the bindable that raised the
			// change.
			var emptyView = bindable as EmptyViewLabel;
			// Nothing is forwarded while ListView is null; the label keeps its existing text
			// colour.
			if (emptyView.ListView != null)
			{
				emptyView.EmptyViewTextColor = (Color)newValue;
			}
		}

		/// <summary>
		/// Defines the method to invoke when the <see cref="EmptyViewFontSize"/> property is changed.
		/// </summary>
		/// <param name="bindable">The bindable object.</param>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		static void OnEmptyViewFontSizeChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var emptyView = bindable as EmptyViewLabel;
			if (emptyView.ListView != null)
			{
				// The value must be a boxed double; other numeric boxes fail to unbox and throw
				// InvalidCastException.
				emptyView.EmptyViewFontSize = (double)newValue;
			}
		}

		/// <summary>
		/// Defines the method to invoke when the <see cref="EmptyViewBackgroundColor"/> property is changed.
		/// </summary>
		/// <param name="bindable">The bindable object.</param>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		static void OnEmptyViewBackgroundColorChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var emptyView = bindable as EmptyViewLabel;
			// The same ListView guard applies; the background colour is forwarded to
			// Label.BackgroundColor only when a ListView is present.
			if (emptyView.ListView != null)
			{
				emptyView.EmptyViewBackgroundColor = (Color)newValue;
			}
		}
		#endregion
	}
}
