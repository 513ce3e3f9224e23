// Stand-in for the outside Syncfusion.Maui.Core package: a view that can be hosted by a pull-to-refresh control.
namespace Syncfusion.Maui.Core
{
    /// <summary>A view that a pull-to-refresh control can host.</summary>
    public interface IPullToRefresh
    {
        /// <summary>Gets or sets whether the content layout may be customized while refreshing.</summary>
        bool CanCustomizeContentLayout { get; set; }
    }
}
