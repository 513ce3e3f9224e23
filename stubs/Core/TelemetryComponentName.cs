// Stand-in for the outside Syncfusion.Maui.Core package: the names of the parts that telemetry is logged for.
namespace Syncfusion.Maui.Core
{
    /// <summary>Names the part of a control that a telemetry entry is about.</summary>
    public enum TelemetryComponentName
    {
        /// <summary>The control's main function.</summary>
        Functional,

        /// <summary>The load-more feature.</summary>
        LoadMore,
    }
}
