namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the Loaded event of the list view.
    /// </summary>
    public class ListViewLoadedEventArgs : EventArgs
    {
    }
}
