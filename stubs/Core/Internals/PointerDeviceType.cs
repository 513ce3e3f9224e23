// Stand-in for the outside Syncfusion.Maui.Core package: the kinds of pointing device.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>A kind of pointing device.</summary>
    public enum PointerDeviceType
    {
        /// <summary>A finger on a touch screen.</summary>
        Touch,

        /// <summary>A mouse.</summary>
        Mouse,

        /// <summary>A stylus.</summary>
        Stylus,
    }
}
