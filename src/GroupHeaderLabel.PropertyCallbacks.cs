using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
	/// <summary>
	/// Represents the label that displays the text of a group header.
	/// </summary>
	internal partial class GroupHeaderLabel : Label
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="GroupHeaderLabel" /> class.
		/// </summary>
		/// <param name="groupHeaderItem">The list view item type.</param>
		public GroupHeaderLabel(ListViewItem groupHeaderItem)
		{
			// The handler is attached to Loaded so header styling is applied again when the header
			// label enters the visual tree.
			this.Loaded += this.OnBindingContextChanged;
		}
		#endregion
		#region property internal
		/// <summary>
		/// Sets GroupHeaderTextColor.
		/// </summary>
		internal Color GroupHeaderTextColor {  set { this.TextColor = value; } }

		/// <summary>
		/// Sets group header default fontsize.
		/// </summary>
		internal double GroupHeaderFontSize { set { this.FontSize = value; } }

		/// <summary>
		/// Sets group header default background.
		/// </summary>
		internal Color GroupHeaderBackgroundColor {  set { this.BackgroundColor = value; } }
		#endregion

		#region Property callbacks

		/// <summary>
		/// Defines the method to invoke when the <see cref="GroupHeaderTextColor"/> property is changed.
		/// </summary>
		/// <param name="bindable">The bindable object.</param>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		static void OnGroupHeaderTextColorChanged(BindableObject bindable, object oldValue, object newValue)
		{
			// The static callback recovers the header label from the bindable that raised the
			// change.
			var groupHeader = bindable as GroupHeaderLabel;
			// Changes that arrive while ListView is null are not forwarded, so the label keeps its
			// previous text colour.
			if (groupHeader.ListView != null)
			{
				// The write-only property forwards to Label.TextColor.
				groupHeader.GroupHeaderTextColor = (Color)newValue;
			}
		}

		/// <summary>
		/// Defines the method to invoke when the <see cref="GroupHeaderFontSize"/> property is changed.
		/// </summary>
		/// <param name="bindable">The bindable object.</param>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		static void OnGroupHeaderFontSizeChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var groupHeader = bindable as GroupHeaderLabel;
			if (groupHeader.ListView != null)
			{
				// Unboxing needs an exact double; a boxed int or float would throw
				// InvalidCastException.
				groupHeader.GroupHeaderFontSize = (double)newValue;
			}
		}

		/// <summary>
		/// Defines the method to invoke when the <see cref="GroupHeaderBackgroundColor"/> property is changed.
		/// </summary>
		/// <param name="bindable">The bindable object.</param>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		static void OnGroupHeaderBackgroundColorChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var groupHeader = bindable as GroupHeaderLabel;
			// The same ListView guard applies: without a ListView the background colour change is
			// skipped.
			if (groupHeader.ListView != null)
			{
				groupHeader.GroupHeaderBackgroundColor = (Color)newValue;
			}
		}
		#endregion
	}
}
