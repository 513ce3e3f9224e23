using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView;

/// <summary>
/// Provides extension methods for <see cref="DisplayInfo"/>.
/// </summary>
internal static class DeviceDisplayInfoExtensions
{
    /// <summary>
    /// Gets the scaled screen size by applying the display's density to the screen dimensions.
    /// </summary>
    /// <param name="info">The display information.</param>
    /// <returns>The scaled screen size.</returns>
    public static Size GetScaledScreenSize(this DisplayInfo info) => new(info.Width / info.Density, info.Height / info.Density);
}
