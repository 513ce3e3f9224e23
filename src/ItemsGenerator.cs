using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Localization;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Creates the views of the rows of the <see cref="SfListView"/> from its templates, and keeps the views of rows that left the view for reuse.
    /// </summary>
    public class ItemsGenerator
    {
        #region Fields

        /// <summary>
        /// The template or kind from which the content of each view was made.
        /// </summary>
        private readonly Dictionary<ListViewItem, object> contentKeys = new();

        /// <summary>
        /// The views kept for reuse, by the template or kind of their content.
        /// </summary>
        private readonly Dictionary<object, Stack<ListViewItem>> recycledItems = new();

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemsGenerator"/> class.
        /// </summary>
        public ItemsGenerator(SfListView listView)
        {
            this.ListView = listView;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list view whose rows are created.
        /// </summary>
        internal SfListView ListView { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a view for a row: a kept view whose content fits when the caching strategy reuses views, else a new one.
        /// </summary>
        internal ListViewItem GetElement(ListViewItemInfoBase itemInfo)
        {
            var key = this.GetContentKey(itemInfo);
            if (this.ListView.CachingStrategy != CachingStrategy.ReuseViews || !this.recycledItems.TryGetValue(key, out var items) || !items.TryPop(out var element))
            {
                element = new ListViewItem();
                this.contentKeys[element] = key;
                element.ListViewItemInfo = itemInfo;
                element.AddChild(this.CreateContent(element, itemInfo, key));
            }

            this.Bind(element, itemInfo);
            return element;
        }

        /// <summary>
        /// Gets a value indicating whether a view's content fits a row.
        /// </summary>
        internal bool CanReuse(ListViewItem element, ListViewItemInfoBase itemInfo)
        {
            return this.contentKeys.TryGetValue(element, out var key) && Equals(key, this.GetContentKey(itemInfo));
        }

        /// <summary>
        /// Joins a view to a row and binds it to the row's data item.
        /// </summary>
        internal void Bind(ListViewItem element, ListViewItemInfoBase itemInfo)
        {
            element.ListViewItemInfo = itemInfo;
            bool isItem = itemInfo.ItemType == ItemType.Item;
            element.IsSelected = isItem && this.ListView.SelectedItems.Contains(itemInfo.DataItem);
            element.IsBorderSelected = isItem && this.ListView.SelectionController.IsInKeyFocus && Equals(itemInfo.DataItem, this.ListView.CurrentItem);
            if (itemInfo.DataItem != null && itemInfo.DataItem is not View)
            {
                element.BindingContext = itemInfo.DataItem;
            }
        }

        /// <summary>
        /// Keeps the view of a row that left the view for reuse, when the caching strategy reuses views.
        /// </summary>
        internal void Recycle(ListViewItem element)
        {
            element.ListViewItemInfo = null;
            if (this.ListView.CachingStrategy != CachingStrategy.ReuseViews || !this.contentKeys.TryGetValue(element, out var key))
            {
                this.contentKeys.Remove(element);
                return;
            }

            if (!this.recycledItems.TryGetValue(key, out var items))
            {
                this.recycledItems[key] = items = new Stack<ListViewItem>();
            }

            items.Push(element);
        }

        /// <summary>
        /// Drops the kept views, so that the next rows get new ones.
        /// </summary>
        internal void Clear()
        {
            foreach (var element in this.recycledItems.Values.SelectMany(items => items))
            {
                this.contentKeys.Remove(element);
            }

            this.recycledItems.Clear();
        }

        /// <summary>
        /// Gets the template, or the kind of default content, that a row's view shows.
        /// </summary>
        private object GetContentKey(ListViewItemInfoBase itemInfo)
        {
            var listView = this.ListView;
            DataTemplate? template = itemInfo.ItemType switch
            {
                ItemType.Item => listView.SelectedItemTemplate != null && listView.SelectedItems.Contains(itemInfo.DataItem) ? listView.SelectedItemTemplate : listView.ItemTemplate,
                ItemType.GroupHeader => listView.GroupHeaderTemplate,
                ItemType.Header => listView.HeaderTemplate,
                ItemType.Footer => listView.FooterTemplate,
                ItemType.LoadMore => listView.IsLazyLoading ? null : listView.LoadMoreTemplate,
                _ => listView.EmptyViewTemplate,
            };

            if (template is DataTemplateSelector selector)
            {
                template = selector.SelectTemplate(itemInfo.DataItem, listView);
            }

            if (template != null)
            {
                return template;
            }

            if (itemInfo.ItemType == ItemType.LoadMore && listView.IsLazyLoading)
            {
                return nameof(listView.IsLazyLoading);
            }

            return itemInfo.ItemType == ItemType.Item ? "DisplayMemberPath:" + listView.DisplayMemberPath : itemInfo.DataItem as View ?? (object)itemInfo.ItemType;
        }

        /// <summary>
        /// Creates the content of a row's view: the template's view, else the default view of the row's kind.
        /// </summary>
        private View CreateContent(ListViewItem element, ListViewItemInfoBase itemInfo, object key)
        {
            if (key is DataTemplate template)
            {
                var content = template.CreateContent();
                return content is ViewCell cell ? cell.View : (View)content;
            }

            switch (itemInfo.ItemType)
            {
                case ItemType.Item:
                    var label = new ListViewItemLabel(element);
                    label.SetBinding(Label.TextProperty, string.IsNullOrEmpty(this.ListView.DisplayMemberPath) ? "." : this.ListView.DisplayMemberPath);
                    return label;
                case ItemType.GroupHeader:
                    var groupHeaderLabel = new GroupHeaderLabel(element);
                    groupHeaderLabel.SetBinding(Label.TextProperty, nameof(Syncfusion.Maui.DataSource.Group.Key));
                    return groupHeaderLabel;
                case ItemType.LoadMore:
                    return this.ListView.IsLazyLoading ? new ActivityIndicator { IsRunning = true } : new LoadMoreButton(this.ListView) { Text = LocalizationResourceAccessor.GetString("LoadMore") };
                default:
                    if (itemInfo.DataItem is View view)
                    {
                        return view;
                    }

                    var emptyViewLabel = new EmptyViewLabel(element);
                    emptyViewLabel.SetBinding(Label.TextProperty, ".");
                    return emptyViewLabel;
            }
        }

        #endregion
    }
}
