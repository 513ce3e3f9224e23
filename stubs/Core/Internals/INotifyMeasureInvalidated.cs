// Stand-in for the outside Syncfusion.Maui.Core package: told when a measure becomes invalid.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>An object that is told when its measure becomes invalid.</summary>
    public interface INotifyMeasureInvalidated
    {
        /// <summary>Called when the measure has become invalid (the name's spelling is the original one).</summary>
        void MeasureInvaidated();
    }
}
