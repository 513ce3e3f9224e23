// Stand-in for the outside Syncfusion.Maui.Themes package: merges a control's default theme dictionary into its resources.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Themes
{
    /// <summary>Loads the theme resources of controls.</summary>
    public static class ThemeElement
    {
        /// <summary>Merges the resource dictionary type named by the key into the element's resources, once.</summary>
        public static void InitializeThemeResources(Element element, string controlKey)
        {
            if (element is not VisualElement visual)
            {
                return;
            }

            var type = FindDictionaryType(element.GetType(), controlKey);
            if (type == null)
            {
                return;
            }

            var merged = visual.Resources.MergedDictionaries;
            if (merged.Any(dictionary => dictionary.GetType() == type))
            {
                return;
            }

            merged.Add((ResourceDictionary)Activator.CreateInstance(type)!);
        }

        /// <summary>Finds a concrete resource dictionary type with the given name in the assembly of the element's type or of its base types.</summary>
        private static Type? FindDictionaryType(Type elementType, string controlKey)
        {
            for (var current = elementType; current != null; current = current.BaseType)
            {
                var match = LoadableTypes(current.Assembly).FirstOrDefault(type =>
                    type.Name == controlKey && !type.IsAbstract && typeof(ResourceDictionary).IsAssignableFrom(type));
                if (match != null)
                {
                    return match;
                }
            }

            return null;
        }

        /// <summary>Returns the types of an assembly that could be loaded.</summary>
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                return exception.Types.Where(type => type != null).Select(type => type!);
            }
        }
    }
}
