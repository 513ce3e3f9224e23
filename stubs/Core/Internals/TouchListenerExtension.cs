// Stand-in for the outside Syncfusion.Maui.Core package: records the touch listeners of each view so that the stand-in host can deliver input to them.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>Registers touch listeners on views.</summary>
    public static class TouchListenerExtension
    {
        /// <summary>The listeners of each view.</summary>
        private static readonly ConditionalWeakTable<View, List<ITouchListener>> Listeners = new ConditionalWeakTable<View, List<ITouchListener>>();

        /// <summary>Adds a touch listener to the view (once).</summary>
        public static void AddTouchListener(this View target, ITouchListener listener)
        {
            var list = Listeners.GetOrCreateValue(target);
            if (!list.Contains(listener))
            {
                list.Add(listener);
            }
        }

        /// <summary>Removes a touch listener from the view.</summary>
        public static void RemoveTouchListener(this View target, ITouchListener listener)
        {
            if (Listeners.TryGetValue(target, out var list))
            {
                list.Remove(listener);
            }
        }

        /// <summary>Returns a copy of the view's touch listeners, in the order they were added.</summary>
        public static IReadOnlyList<ITouchListener> GetTouchListeners(View target)
        {
            return Listeners.TryGetValue(target, out var list) ? list.ToArray() : Array.Empty<ITouchListener>();
        }
    }
}
