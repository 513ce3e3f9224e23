// Stand-in for the outside Syncfusion.Maui.Core package: reads a control's localized strings from its resource file.
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.Core.Localization
{
    /// <summary>Gives the localized strings of a control.</summary>
    public static class LocalizationResourceAccessor
    {
        /// <summary>The manager of the default resources, once initialized.</summary>
        private static ResourceManager? resourceManager;

        /// <summary>Uses the resources of the given base name, found in the resource type's assembly (or the caller's).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeDefaultResource(string baseName, Type? resourceType = null)
        {
            var assembly = resourceType?.Assembly ?? Assembly.GetCallingAssembly();
            resourceManager = new ResourceManager(baseName, assembly);
        }

        /// <summary>Returns the string for the key in the current UI culture, or null when there is none.</summary>
        public static string? GetString(string text)
        {
            if (resourceManager == null)
            {
                return null;
            }

            try
            {
                return resourceManager.GetString(text, CultureInfo.CurrentUICulture);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }
    }
}
