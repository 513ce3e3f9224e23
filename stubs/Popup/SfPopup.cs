// Stand-in for the outside Syncfusion.Maui.Popup package: a plain popup that shows templated content.
using System;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Popup
{
    /// <summary>A popup that shows content made from a template.</summary>
    public class SfPopup : ContentView
    {
        /// <summary>Raised when the popup has opened.</summary>
        public event EventHandler? Opened;

        /// <summary>Raised when the popup has closed.</summary>
        public event EventHandler? Closed;

        /// <summary>Gets or sets the title shown in the header.</summary>
        public string HeaderTitle { get; set; } = string.Empty;

        /// <summary>Gets or sets the template of the content.</summary>
        public DataTemplate? ContentTemplate { get; set; }

        /// <summary>Gets whether the popup is open.</summary>
        public bool IsOpen { get; private set; }

        /// <summary>Creates the content from the template and opens the popup.</summary>
        public void Show()
        {
            if (this.ContentTemplate?.CreateContent() is View content)
            {
                content.BindingContext = this.BindingContext;
                this.Content = content;
            }

            this.IsOpen = true;
            this.Opened?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Closes the popup.</summary>
        public void Dismiss()
        {
            this.IsOpen = false;
            this.Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
