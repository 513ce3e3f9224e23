// Stand-in for the outside Syncfusion.Maui.Core package: records the gesture listeners of each view so that the stand-in host can deliver input to them.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>Registers gesture listeners on views.</summary>
    public static class GestureListenerExtension
    {
        /// <summary>The listeners of each view.</summary>
        private static readonly ConditionalWeakTable<View, List<IGestureListener>> Listeners = new ConditionalWeakTable<View, List<IGestureListener>>();

        /// <summary>Adds a gesture listener to the view (once).</summary>
        public static void AddGestureListener(this View target, IGestureListener listener)
        {
            var list = Listeners.GetOrCreateValue(target);
            if (!list.Contains(listener))
            {
                list.Add(listener);
            }
        }

        /// <summary>Returns a copy of the view's gesture listeners, in the order they were added.</summary>
        public static IReadOnlyList<IGestureListener> GetGestureListeners(View target)
        {
            return Listeners.TryGetValue(target, out var list) ? list.ToArray() : Array.Empty<IGestureListener>();
        }
    }
}
