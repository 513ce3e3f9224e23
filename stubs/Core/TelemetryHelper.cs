// Stand-in for the outside Syncfusion.Maui.Core package: a telemetry logger that sends and records nothing.
using System;

namespace Syncfusion.Maui.Core
{
    /// <summary>Accepts telemetry calls and does nothing with them.</summary>
    public static class TelemetryHelper
    {
        /// <summary>Accepts a telemetry entry; nothing is sent or recorded.</summary>
        public static void LogTelemetry(object control, Type controlType, TelemetryComponentName componentName, bool isFeature, string featureName, string sdkName)
        {
        }
    }
}
