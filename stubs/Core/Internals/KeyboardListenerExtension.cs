// Stand-in for the outside Syncfusion.Maui.Core package: records the keyboard listeners of each view so that the stand-in host can deliver input to them.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>Registers keyboard listeners on views.</summary>
    public static class KeyboardListenerExtension
    {
        /// <summary>The listeners of each view.</summary>
        private static readonly ConditionalWeakTable<View, List<IKeyboardListener>> Listeners = new ConditionalWeakTable<View, List<IKeyboardListener>>();

        /// <summary>Adds a keyboard listener to the view (once).</summary>
        public static void AddKeyboardListener(this View target, IKeyboardListener listener)
        {
            var list = Listeners.GetOrCreateValue(target);
            if (!list.Contains(listener))
            {
                list.Add(listener);
            }
        }

        /// <summary>Returns a copy of the view's keyboard listeners, in the order they were added.</summary>
        public static IReadOnlyList<IKeyboardListener> GetKeyboardListeners(View target)
        {
            return Listeners.TryGetValue(target, out var list) ? list.ToArray() : Array.Empty<IKeyboardListener>();
        }
    }
}
