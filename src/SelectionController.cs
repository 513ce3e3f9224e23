using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Controls the selection and the current item of the <see cref="SfListView"/>.
    /// </summary>
    public class SelectionController
    {
        #region Fields

        /// <summary>
        /// Whether the controller itself is changing the selection, so that the change notifications it causes are not handled again.
        /// </summary>
        private bool isUpdating;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionController"/> class.
        /// </summary>
        public SelectionController(SfListView listView)
        {
            this.ListView = listView;
            this.ListView.SelectedItems.CollectionChanged += this.OnSelectedItemsChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list view whose selection is controlled.
        /// </summary>
        protected SfListView ListView { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the current item is moved by the keyboard.
        /// </summary>
        internal bool IsInKeyFocus { get; set; }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Selects an item by a gesture: Single makes it the selection, Multiple toggles it, each unless SelectionChanging is cancelled.
        /// </summary>
        internal void SelectItem(object item)
        {
            var listView = this.ListView;
            bool isSelected = listView.SelectedItems.Contains(item);
            if (listView.SelectionMode == SelectionMode.None || (listView.SelectionMode == SelectionMode.Single && isSelected))
            {
                return;
            }

            var added = isSelected ? new List<object>() : new List<object> { item };
            var removed = isSelected ? new List<object> { item } : listView.SelectionMode == SelectionMode.Single ? listView.SelectedItems.ToList() : new List<object>();
            var changingArgs = new ItemSelectionChangingEventArgs { AddedItems = added, RemovedItems = removed };
            listView.RaiseSelectionChanging(changingArgs);
            if (changingArgs.Cancel)
            {
                return;
            }

            this.isUpdating = true;
            foreach (var removedItem in removed)
            {
                listView.SelectedItems.Remove(removedItem);
            }

            foreach (var addedItem in added)
            {
                listView.SelectedItems.Add(addedItem);
            }

            listView.SelectedItem = listView.SelectedItems.LastOrDefault()!;
            listView.CurrentItem = item;
            this.isUpdating = false;
            this.UpdateRows();
            listView.RaiseSelectionChanged(new ItemSelectionChangedEventArgs { AddedItems = added, RemovedItems = removed });
        }

        /// <summary>
        /// Makes the item set in code as SelectedItem the selection; under None, SelectedItem goes back to null.
        /// </summary>
        internal void OnSelectedItemChanged(object newValue)
        {
            if (this.isUpdating)
            {
                return;
            }

            this.isUpdating = true;
            if (newValue == null || this.ListView.SelectionMode == SelectionMode.Single)
            {
                this.ListView.SelectedItems.Clear();
            }

            if (newValue != null && this.ListView.SelectionMode != SelectionMode.None && !this.ListView.SelectedItems.Contains(newValue))
            {
                this.ListView.SelectedItems.Add(newValue);
                this.ListView.CurrentItem = newValue;
            }

            this.isUpdating = false;
            this.UpdateRows();
            if (newValue != null && this.ListView.SelectionMode == SelectionMode.None)
            {
                this.ListView.SelectedItem = null!;
            }
        }

        /// <summary>
        /// Shows the focus border on the row of the current item while it is moved by the keyboard.
        /// </summary>
        internal void OnCurrentItemChanged()
        {
            foreach (var row in this.ListView.ItemsLayout?.Items.Where(row => row.Element != null) ?? Enumerable.Empty<ListViewItemInfoBase>())
            {
                row.Element!.IsBorderSelected = this.IsInKeyFocus && Equals(row.DataItem, this.ListView.CurrentItem);
            }
        }

        /// <summary>
        /// Moves the current item with the arrow keys, and selects it with Enter or Space; Shift extends the selection in Multiple.
        /// </summary>
        internal void HandleKeyDown(KeyEventArgs args)
        {
            var listView = this.ListView;
            var items = listView.ItemsLayout?.Items.Where(row => row.ItemType == ItemType.Item).Select(row => row.DataItem).ToList();
            if (items == null || items.Count == 0)
            {
                return;
            }

            int index = listView.CurrentItem == null ? -1 : items.IndexOf(listView.CurrentItem);
            if (args.Key == KeyboardKey.Down || args.Key == KeyboardKey.Right || args.Key == KeyboardKey.Up || args.Key == KeyboardKey.Left)
            {
                bool isForward = args.Key == KeyboardKey.Down || args.Key == KeyboardKey.Right;
                var item = items[Math.Clamp(isForward ? index + 1 : index - 1, 0, items.Count - 1)];
                this.IsInKeyFocus = true;
                listView.CurrentItem = item;
                listView.ScrollTo(item, ScrollToPosition.MakeVisible, true);
                if (listView.IsShiftKeyPressed && listView.SelectionMode == SelectionMode.Multiple && !listView.SelectedItems.Contains(item))
                {
                    this.SelectItem(item);
                }

                args.Handled = true;
            }
            else if ((args.Key == KeyboardKey.Enter || args.Key == KeyboardKey.Space) && index >= 0)
            {
                this.IsInKeyFocus = true;
                this.SelectItem(items[index]);
                args.Handled = true;
            }
        }

        /// <summary>
        /// Shows the selection on the rows in view.
        /// </summary>
        internal void UpdateRows()
        {
            if (this.ListView.SelectedItemTemplate != null)
            {
                this.ListView.VisualContainer?.InvalidateRows();
            }

            foreach (var row in this.ListView.ItemsLayout?.Items.Where(row => row.Element != null) ?? Enumerable.Empty<ListViewItemInfoBase>())
            {
                row.Element!.IsSelected = row.ItemType == ItemType.Item && this.ListView.SelectedItems.Contains(row.DataItem);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Follows changes of SelectedItems made in code: SelectedItem and the rows keep in step.
        /// </summary>
        private void OnSelectedItemsChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.isUpdating)
            {
                return;
            }

            this.isUpdating = true;
            this.ListView.SelectedItem = this.ListView.SelectedItems.LastOrDefault()!;
            this.isUpdating = false;
            this.UpdateRows();
        }

        #endregion
    }
}
