namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Defines the scrolling state of the list view.
    /// </summary>
    public enum ScrollState
    {
        /// <summary>
        /// Not scrolling.
        /// </summary>
        Idle,

        /// <summary>
        /// Scrolling by a drag.
        /// </summary>
        Dragging,

        /// <summary>
        /// Scrolling on after a fling.
        /// </summary>
        Fling,

        /// <summary>
        /// Scrolling by code.
        /// </summary>
        Programmatic
    }
}
