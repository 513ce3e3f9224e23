// Stand-in for the outside Syncfusion.Maui.DataSource package: the data engine that filters, sorts and groups a list's items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Syncfusion.Maui.DataSource.Extensions;

namespace Syncfusion.Maui.DataSource
{
    /// <summary>Turns a source collection into the filtered, sorted and grouped items that a list shows.</summary>
    public class DataSource : IDisposable
    {
        /// <summary>Stands for the null key in dictionaries.</summary>
        private static readonly object NullKey = new object();

        /// <summary>Compares keys and sort values; nulls come first.</summary>
        private static readonly IComparer<object?> KeyComparer = Comparer<object?>.Default;

        /// <summary>The items shown, in order.</summary>
        private readonly List<object?> displayItems = new List<object?>();

        /// <summary>The top-level groups, in key order.</summary>
        private readonly List<Group> groups = new List<Group>();

        /// <summary>The source when it reports its changes.</summary>
        private readonly INotifyCollectionChanged? observableSource;

        /// <summary>Creates the engine over a source collection (null is an empty source).</summary>
        public DataSource(object? source)
        {
            this.Source = source;
            this.GroupDescriptors = new ObservableCollection<GroupDescriptor>();
            this.SortDescriptors = new ObservableCollection<SortDescriptor>();
            this.GroupDescriptors.CollectionChanged += this.OnDescriptorsChanged;
            this.SortDescriptors.CollectionChanged += this.OnDescriptorsChanged;
            this.observableSource = source as INotifyCollectionChanged;
            if (this.observableSource != null)
            {
                this.observableSource.CollectionChanged += this.OnSourceChanged;
            }

            this.Rebuild();
        }

        /// <summary>Raised after every rebuild of <see cref="DisplayItems"/>.</summary>
        public event NotifyCollectionChangedEventHandler? DisplayItemsChanged;

        /// <summary>Gets the source collection.</summary>
        public object? Source { get; }

        /// <summary>Gets the group descriptors; only the first one is used.</summary>
        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; }

        /// <summary>Gets the sort descriptors, applied in order.</summary>
        public ObservableCollection<SortDescriptor> SortDescriptors { get; }

        /// <summary>Gets or sets the filter; call <see cref="RefreshFilter"/> to apply it.</summary>
        public Predicate<object>? Filter { get; set; }

        /// <summary>Gets the items shown: groups each followed by their items when expanded, or the plain items.</summary>
        public IList DisplayItems => this.displayItems;

        /// <summary>Gets the top-level groups in key order.</summary>
        public IList Groups => this.groups;

        /// <summary>Applies the filter again.</summary>
        public void RefreshFilter() => this.RebuildAndReset();

        /// <summary>Shows the group's items.</summary>
        public void ExpandGroup(Group group)
        {
            group.IsExpanded = true;
            this.RebuildAndReset();
        }

        /// <summary>Hides the group's items.</summary>
        public void CollapseGroup(Group group)
        {
            group.IsExpanded = false;
            this.RebuildAndReset();
        }

        /// <summary>Stops listening to the source and the descriptors.</summary>
        public void Dispose()
        {
            if (this.observableSource != null)
            {
                this.observableSource.CollectionChanged -= this.OnSourceChanged;
            }

            this.GroupDescriptors.CollectionChanged -= this.OnDescriptorsChanged;
            this.SortDescriptors.CollectionChanged -= this.OnDescriptorsChanged;
        }

        /// <summary>Rebuilds after a source change, passing the change on when the items are shown as they are.</summary>
        private void OnSourceChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            this.Rebuild();
            bool plain = this.GroupDescriptors.Count == 0 && this.SortDescriptors.Count == 0 && this.Filter == null;
            this.DisplayItemsChanged?.Invoke(this, plain ? e : new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>Rebuilds after a descriptor change.</summary>
        private void OnDescriptorsChanged(object? sender, NotifyCollectionChangedEventArgs e) => this.RebuildAndReset();

        /// <summary>Rebuilds and raises a reset.</summary>
        private void RebuildAndReset()
        {
            this.Rebuild();
            this.DisplayItemsChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>Fills <see cref="DisplayItems"/> and <see cref="Groups"/> again from the source.</summary>
        private void Rebuild()
        {
            var items = new List<object?>();
            if (this.Source is IEnumerable enumerable)
            {
                foreach (var item in enumerable)
                {
                    if (this.Filter == null || this.Filter(item!))
                    {
                        items.Add(item);
                    }
                }
            }

            this.displayItems.Clear();
            var descriptor = this.GroupDescriptors.FirstOrDefault();
            if (descriptor == null)
            {
                this.groups.Clear();
                this.displayItems.AddRange(this.Sort(items));
                return;
            }

            var previous = this.groups.ToDictionary(group => group.Key ?? NullKey);
            var buckets = new Dictionary<object, List<object?>>();
            var found = new Dictionary<object, Group>();
            foreach (var item in items)
            {
                var key = descriptor.KeySelector != null ? descriptor.KeySelector(item!) : item?.GetPropertyValue(descriptor.PropertyName);
                var lookup = key ?? NullKey;
                if (!buckets.TryGetValue(lookup, out var bucket))
                {
                    bucket = new List<object?>();
                    buckets.Add(lookup, bucket);
                    found.Add(lookup, previous.TryGetValue(lookup, out var old) ? old : new Group(key));
                }

                bucket.Add(item);
            }

            this.groups.Clear();
            this.groups.AddRange(found.Values.OrderBy(group => group.Key, KeyComparer));
            foreach (var group in this.groups)
            {
                group.Items.Clear();
                foreach (var item in this.Sort(buckets[group.Key ?? NullKey]))
                {
                    group.Items.Add(item);
                }

                this.displayItems.Add(group);
                if (group.IsExpanded)
                {
                    this.displayItems.AddRange(group.Items.Cast<object?>());
                }
            }
        }

        /// <summary>Orders items by the sort descriptors, keeping the source order among equals.</summary>
        private IEnumerable<object?> Sort(IEnumerable<object?> items)
        {
            IOrderedEnumerable<object?>? ordered = null;
            foreach (var descriptor in this.SortDescriptors)
            {
                var name = descriptor.PropertyName;
                Func<object?, object?> keyOf = item => item?.GetPropertyValue(name);
                bool descending = descriptor.Direction == ListSortDirection.Descending;
                if (ordered == null)
                {
                    ordered = descending ? items.OrderByDescending(keyOf, KeyComparer) : items.OrderBy(keyOf, KeyComparer);
                }
                else
                {
                    ordered = descending ? ordered.ThenByDescending(keyOf, KeyComparer) : ordered.ThenBy(keyOf, KeyComparer);
                }
            }

            return ordered ?? items;
        }
    }
}
