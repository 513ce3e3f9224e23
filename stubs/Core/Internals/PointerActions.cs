// Stand-in for the outside Syncfusion.Maui.Core package: the kinds of pointer action.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>A kind of pointer action.</summary>
    public enum PointerActions
    {
        /// <summary>The pointer went down.</summary>
        Pressed,

        /// <summary>The pointer moved.</summary>
        Moved,

        /// <summary>The pointer went up.</summary>
        Released,

        /// <summary>The action was cancelled.</summary>
        Cancelled,

        /// <summary>The pointer entered the view.</summary>
        Entered,

        /// <summary>The pointer left the view.</summary>
        Exited,
    }
}
