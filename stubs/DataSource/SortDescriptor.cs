// Stand-in for the outside Syncfusion.Maui.DataSource package: tells how items are sorted.
using System.ComponentModel;

namespace Syncfusion.Maui.DataSource
{
    /// <summary>Describes how items are sorted.</summary>
    public class SortDescriptor
    {
        /// <summary>Gets or sets the name of the property to sort by.</summary>
        public string PropertyName { get; set; } = string.Empty;

        /// <summary>Gets or sets the sort direction.</summary>
        public ListSortDirection Direction { get; set; }
    }
}
