// Stand-in for the outside Syncfusion.Maui.GridCommon package: the regions of a scroll axis.
namespace Syncfusion.Maui.GridCommon.ScrollAxis
{
    /// <summary>
    /// Defines the regions of a scroll axis.
    /// </summary>
    public enum ScrollAxisRegion
    {
        /// <summary>
        /// The lines pinned at the start.
        /// </summary>
        Header,

        /// <summary>
        /// The lines that scroll.
        /// </summary>
        Body,

        /// <summary>
        /// The lines pinned at the end.
        /// </summary>
        Footer
    }
}
