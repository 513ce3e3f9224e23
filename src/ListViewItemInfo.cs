namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents a displayed row of the <see cref="SfListView"/>.
    /// </summary>
    public class ListViewItemInfo : ListViewItemInfoBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewItemInfo"/> class.
        /// </summary>
        public ListViewItemInfo(SfListView listView, ItemType itemType, object dataItem)
            : base(listView, itemType, dataItem)
        {
        }
    }
}
