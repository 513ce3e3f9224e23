namespace Syncfusion.Maui.ListView;
/// <summary>
/// Represents data item for load more indicator in the SfListView.
/// </summary>
/// <remarks>
/// This class is used as a placeholder item in the ListView's data source to indicate
/// where the load more button should be displayed. It has no properties and serves
/// purely as a marker object.
/// </remarks>
internal class LoadMoreData
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LoadMoreData"/> class.
    /// </summary>
    /// <remarks>
    /// No initialization required as this is a marker class with no properties.
    /// </remarks>
    public LoadMoreData()
    {

    }
}
