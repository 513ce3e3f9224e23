using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.GridCommon.ScrollAxis;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents the layout that places the items of the <see cref="SfListView"/> in <see cref="SpanCount"/> equal columns (rows, when horizontal).
    /// </summary>
    public class GridLayout : ListViewLayout
    {
        #region Fields

        /// <summary>
        /// The number of items on a line.
        /// </summary>
        private int spanCount = 2;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the number of items on a line.
        /// </summary>
        public int SpanCount
        {
            get
            {
                return this.spanCount;
            }

            set
            {
                if (this.spanCount != value)
                {
                    this.spanCount = Math.Max(1, value);
                    this.ListView?.RefreshView();
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the index of the line on which an item stands.
        /// </summary>
        internal int GetRowIndexForItem(ListViewItemInfoBase itemInfo)
        {
            return this.GetLineIndex(itemInfo);
        }

        /// <summary>
        /// Puts up to <see cref="SpanCount"/> items that follow one another on a line; every other row takes a line of its own.
        /// </summary>
        internal override void BuildLines()
        {
            List<ListViewItemInfoBase>? line = null;
            foreach (var item in this.Items)
            {
                if (item.ItemType != ItemType.Item || line == null || line.Count == this.SpanCount || line[0].ItemType != ItemType.Item)
                {
                    line = new List<ListViewItemInfoBase>();
                    this.Lines.Add(line);
                }

                line.Add(item);
            }
        }

        /// <summary>
        /// Gets the bounds of a row: an item takes its share of the line, every other row the whole line.
        /// </summary>
        internal override Rect GetRowBounds(ListViewItemInfoBase itemInfo, VisibleLineInfo line, double crossSize)
        {
            var bounds = base.GetRowBounds(itemInfo, line, crossSize);
            if (itemInfo.ItemType != ItemType.Item)
            {
                return bounds;
            }

            var spacing = this.ListView!.ItemSpacing;
            double share = crossSize / this.SpanCount;
            int column = this.Lines[this.GetLineIndex(itemInfo)].IndexOf(itemInfo);
            return this.ListView.Orientation == ItemsLayoutOrientation.Vertical
                ? new Rect((column * share) + spacing.Left, bounds.Y, Math.Max(0, share - spacing.HorizontalThickness), bounds.Height)
                : new Rect(bounds.X, (column * share) + spacing.Top, bounds.Width, Math.Max(0, share - spacing.VerticalThickness));
        }

        #endregion
    }
}
