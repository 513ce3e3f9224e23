// Stand-in for the outside Syncfusion.Maui.DataSource package: a group of items sharing a key.
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Maui.DataSource
{
    /// <summary>A group of items that share a key.</summary>
    public class Group
    {
        /// <summary>The items of the group.</summary>
        private readonly List<object> items = new List<object>();

        /// <summary>Creates an empty, expanded group with the given key.</summary>
        public Group(object? key)
        {
            this.Key = key;
        }

        /// <summary>Gets the key shared by the items.</summary>
        public object? Key { get; }

        /// <summary>Gets the group's items after filtering and sorting.</summary>
        public IList Items => this.items;

        /// <summary>Gets whether the group's items are shown.</summary>
        public bool IsExpanded { get; internal set; } = true;

        /// <summary>Gets the number of items.</summary>
        public int Count => this.Items.Count;

        /// <summary>Returns the key as text.</summary>
        public override string ToString() => this.Key?.ToString() ?? string.Empty;
    }
}
