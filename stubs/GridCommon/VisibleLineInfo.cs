// Stand-in for the outside Syncfusion.Maui.GridCommon package: a line of a scroll axis that is in view.
namespace Syncfusion.Maui.GridCommon.ScrollAxis
{
    /// <summary>
    /// Represents a line of a scroll axis that is in view, in the coordinates of the scrolled content.
    /// </summary>
    public class VisibleLineInfo
    {
        /// <summary>
        /// Gets or sets the index of the line.
        /// </summary>
        public int LineIndex { get; set; }

        /// <summary>
        /// Gets or sets the offset at which the line is placed.
        /// </summary>
        public double Origin { get; set; }

        /// <summary>
        /// Gets or sets the size of the line.
        /// </summary>
        public double Size { get; set; }

        /// <summary>
        /// Gets or sets the start of the part of the line that is not covered by pinned lines.
        /// </summary>
        public double ClippedOrigin { get; set; }

        /// <summary>
        /// Gets or sets the end of the part of the line that is not covered by pinned lines.
        /// </summary>
        public double ClippedCorner { get; set; }

        /// <summary>
        /// Gets or sets the region of the line.
        /// </summary>
        public ScrollAxisRegion Region { get; set; }

        /// <summary>
        /// Gets the end of the line.
        /// </summary>
        public double Corner => this.Origin + this.Size;

        /// <summary>
        /// Gets a value indicating whether pinned lines cover part of the line.
        /// </summary>
        public bool IsClipped => this.ClippedOrigin > this.Origin || this.ClippedCorner < this.Corner;
    }
}
