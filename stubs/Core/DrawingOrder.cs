// Stand-in for the outside Syncfusion.Maui.Core package: the order in which a view's drawing and its children are shown.
namespace Syncfusion.Maui.Core
{
    /// <summary>Tells whether a view draws above or below its children.</summary>
    public enum DrawingOrder
    {
        /// <summary>The drawing is shown above the children.</summary>
        AboveContent,

        /// <summary>The drawing is shown below the children.</summary>
        BelowContent,
    }
}
