// Stand-in for the outside Syncfusion.Maui.GridCommon package: a span between two offsets.
namespace Syncfusion.Maui.GridCommon.Utility
{
    /// <summary>
    /// Represents the span between a start and an end offset.
    /// </summary>
    public struct DoubleSpan
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleSpan"/> struct.
        /// </summary>
        public DoubleSpan(double start, double end)
        {
            this.Start = start;
            this.End = end;
        }

        /// <summary>
        /// Gets or sets the start offset.
        /// </summary>
        public double Start { get; set; }

        /// <summary>
        /// Gets or sets the end offset.
        /// </summary>
        public double End { get; set; }

        /// <summary>
        /// Gets or sets the length; setting it moves the end.
        /// </summary>
        public double Length
        {
            get { return this.End - this.Start; }
            set { this.End = this.Start + value; }
        }

        /// <summary>
        /// Gets a value indicating whether the span holds nothing.
        /// </summary>
        public bool IsEmpty => this.End <= this.Start;
    }
}
