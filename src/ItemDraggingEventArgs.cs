namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Provides data for the ItemDragging event.
    /// </summary>
    public class ItemDraggingEventArgs : EventArgs
    {
    }
}
