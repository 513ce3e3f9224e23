using System.Collections.Generic;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents the layout that places each row of the <see cref="SfListView"/> on a line of its own.
    /// </summary>
    public class LinearLayout : ListViewLayout
    {
        /// <summary>
        /// Puts each row on a line of its own.
        /// </summary>
        internal override void BuildLines()
        {
            foreach (var item in this.Items)
            {
                this.Lines.Add(new List<ListViewItemInfoBase> { item });
            }
        }
    }
}
