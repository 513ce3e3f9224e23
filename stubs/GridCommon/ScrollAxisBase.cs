// Stand-in for the outside Syncfusion.Maui.GridCommon package: a scroll axis over lines of given
// sizes, with lines pinned at its start and end, that tells which lines are in view.
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Maui.GridCommon.Utility;

namespace Syncfusion.Maui.GridCommon.ScrollAxis
{
    /// <summary>
    /// Represents a scroll axis over lines of given sizes.
    /// </summary>
    public class ScrollAxisBase
    {
        /// <summary>
        /// The start offset of each line, with the total extent at the end.
        /// </summary>
        private double[] origins = new double[] { 0 };

        /// <summary>
        /// Gets the number of lines.
        /// </summary>
        public int LineCount => this.origins.Length - 1;

        /// <summary>
        /// Gets or sets the size of the view.
        /// </summary>
        public double ViewSize { get; set; }

        /// <summary>
        /// Gets or sets the scroll offset.
        /// </summary>
        public double ScrollOffset { get; set; }

        /// <summary>
        /// Gets or sets the number of lines pinned at the start of the view.
        /// </summary>
        public int HeaderLineCount { get; set; }

        /// <summary>
        /// Gets or sets the number of lines pinned at the end of the view.
        /// </summary>
        public int FooterLineCount { get; set; }

        /// <summary>
        /// Gets the extent of the lines pinned at the start.
        /// </summary>
        public double HeaderExtent => this.origins[Math.Min(this.HeaderLineCount, this.LineCount)];

        /// <summary>
        /// Gets the extent of the lines pinned at the end.
        /// </summary>
        public double FooterExtent => this.TotalExtent - this.origins[Math.Max(0, this.LineCount - this.FooterLineCount)];

        /// <summary>
        /// Gets the extent of all lines.
        /// </summary>
        public double TotalExtent => this.origins[this.LineCount];

        /// <summary>
        /// Sets the sizes of all lines.
        /// </summary>
        public void SetLineSizes(IList<double> sizes)
        {
            var values = new double[sizes.Count + 1];
            for (int i = 0; i < sizes.Count; i++)
            {
                values[i + 1] = values[i] + Math.Max(0, sizes[i]);
            }

            this.origins = values;
        }

        /// <summary>
        /// Gets the start offset of a line in the scrolled content.
        /// </summary>
        public double GetLineOrigin(int lineIndex) => this.origins[lineIndex];

        /// <summary>
        /// Gets the size of a line.
        /// </summary>
        public double GetLineSize(int lineIndex) => this.origins[lineIndex + 1] - this.origins[lineIndex];

        /// <summary>
        /// Gets the index of the line at an offset in the scrolled content.
        /// </summary>
        public int GetLineIndexAt(double offset)
        {
            int low = 0, high = this.LineCount - 1;
            while (low < high)
            {
                int middle = (low + high + 1) / 2;
                if (this.origins[middle] <= offset)
                {
                    low = middle;
                }
                else
                {
                    high = middle - 1;
                }
            }

            return low;
        }

        /// <summary>
        /// Gets the lines in view: the pinned lines at the view's edges and the body lines between them.
        /// </summary>
        public IList<VisibleLineInfo> GetVisibleLines()
        {
            var lines = new List<VisibleLineInfo>();
            if (this.LineCount == 0)
            {
                return lines;
            }

            var body = this.GetClipPoints(ScrollAxisRegion.Body, false);
            double start = this.ScrollOffset + body.Start, end = this.ScrollOffset + body.End;
            int first = Math.Max(this.HeaderLineCount, this.GetLineIndexAt(start));
            int last = this.LineCount - this.FooterLineCount;
            for (int index = 0; index < this.HeaderLineCount && index < this.LineCount; index++)
            {
                lines.Add(this.CreateLine(index, this.ScrollOffset + this.origins[index], ScrollAxisRegion.Header, double.MinValue, double.MaxValue));
            }

            for (int index = first; index < last && this.origins[index] < end; index++)
            {
                if (this.origins[index + 1] > start || this.GetLineSize(index) == 0)
                {
                    lines.Add(this.CreateLine(index, this.origins[index], ScrollAxisRegion.Body, start, end));
                }
            }

            for (int index = Math.Max(last, this.HeaderLineCount); index < this.LineCount; index++)
            {
                double origin = this.ScrollOffset + this.ViewSize - this.TotalExtent + this.origins[index];
                lines.Add(this.CreateLine(index, origin, ScrollAxisRegion.Footer, double.MinValue, double.MaxValue));
            }

            return lines;
        }

        /// <summary>
        /// Gets the line in view with the given index, or null when it is out of view.
        /// </summary>
        public VisibleLineInfo? GetVisibleLineAtLineIndex(int lineIndex)
        {
            return this.GetVisibleLines().FirstOrDefault(line => line.LineIndex == lineIndex);
        }

        /// <summary>
        /// Gets the start and end of a region of the view, relative to the view.
        /// </summary>
        public DoubleSpan GetClipPoints(ScrollAxisRegion region, bool isRightToLeft)
        {
            double footerStart = this.ViewSize - this.FooterExtent;
            var span = region == ScrollAxisRegion.Header ? new DoubleSpan(0, this.HeaderExtent)
                : region == ScrollAxisRegion.Footer ? new DoubleSpan(footerStart, this.ViewSize)
                : new DoubleSpan(this.HeaderExtent, footerStart);
            return isRightToLeft ? new DoubleSpan(this.ViewSize - span.Start, this.ViewSize - span.End) : span;
        }

        /// <summary>
        /// Creates the information of a line in view.
        /// </summary>
        private VisibleLineInfo CreateLine(int index, double origin, ScrollAxisRegion region, double clipStart, double clipEnd)
        {
            double size = this.GetLineSize(index);
            return new VisibleLineInfo
            {
                LineIndex = index,
                Origin = origin,
                Size = size,
                ClippedOrigin = Math.Max(origin, clipStart),
                ClippedCorner = Math.Min(origin + size, clipEnd),
                Region = region,
            };
        }
    }
}
