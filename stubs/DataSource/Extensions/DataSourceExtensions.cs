// Stand-in for the outside Syncfusion.Maui.DataSource package: reads item properties by name for grouping and sorting.
using System;
using System.Collections.Concurrent;
using System.Reflection;

namespace Syncfusion.Maui.DataSource.Extensions
{
    /// <summary>Reads property values of items by name.</summary>
    public static class DataSourceExtensions
    {
        /// <summary>The public instance properties found so far, by type and name.</summary>
        private static readonly ConcurrentDictionary<(Type Type, string Name), PropertyInfo?> Properties = new ConcurrentDictionary<(Type Type, string Name), PropertyInfo?>();

        /// <summary>Returns the value of the named property (a dotted path reads nested properties), or null when any step is missing.</summary>
        public static object? GetPropertyValue(this object item, string propertyName)
        {
            if (item == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            object? current = item;
            foreach (var name in propertyName.Split('.'))
            {
                if (current == null)
                {
                    return null;
                }

                var property = Properties.GetOrAdd((current.GetType(), name), key => key.Type.GetProperty(key.Name, BindingFlags.Public | BindingFlags.Instance));
                if (property == null || property.GetIndexParameters().Length > 0)
                {
                    return null;
                }

                current = property.GetValue(current);
            }

            return current;
        }
    }
}
