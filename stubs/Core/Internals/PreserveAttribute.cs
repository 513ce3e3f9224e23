// Stand-in for the outside Syncfusion.Maui.Core package: marks code the linker must keep.
using System;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>Marks code that must not be trimmed away.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        /// <summary>Whether every member of the marked type is kept.</summary>
        public bool AllMembers;

        /// <summary>Creates the attribute.</summary>
        public PreserveAttribute()
        {
        }
    }
}
