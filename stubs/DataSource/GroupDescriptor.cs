// Stand-in for the outside Syncfusion.Maui.DataSource package: tells how items are grouped.
using System;

namespace Syncfusion.Maui.DataSource
{
    /// <summary>Describes how items are grouped.</summary>
    public class GroupDescriptor
    {
        /// <summary>Gets or sets the name of the property whose value is the group key.</summary>
        public string PropertyName { get; set; } = string.Empty;

        /// <summary>Gets or sets a function giving an item's key, used instead of the property when set.</summary>
        public Func<object, object?>? KeySelector { get; set; }
    }
}
