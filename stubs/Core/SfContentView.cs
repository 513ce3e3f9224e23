// Stand-in for the outside Syncfusion.Maui.Core package: a view with a single content child.
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Core
{
    /// <summary>A view whose single child is its content.</summary>
    public class SfContentView : SfView
    {
        /// <summary>The current content.</summary>
        private View? content;

        /// <summary>Gets or sets the content; setting it replaces the child.</summary>
        public View? Content
        {
            get => this.content;
            set
            {
                if (ReferenceEquals(this.content, value))
                {
                    return;
                }

                if (this.content != null)
                {
                    this.Children.Remove(this.content);
                }

                this.content = value;
                if (value != null)
                {
                    this.Children.Add(value);
                }

                this.OnPropertyChanged();
            }
        }
    }
}
