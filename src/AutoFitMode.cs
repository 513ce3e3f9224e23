namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Defines how the size of each row is worked out.
    /// </summary>
    public enum AutoFitMode
    {
        /// <summary>
        /// Each row takes the item size.
        /// </summary>
        None,

        /// <summary>
        /// Each row takes its content's measured size.
        /// </summary>
        Height,

        /// <summary>
        /// Each row takes its content's measured size, and follows it when the content changes size.
        /// </summary>
        DynamicHeight
    }
}
