// Stand-in for the outside Syncfusion.Maui.Themes package: marks a control that owns theme resources.
namespace Syncfusion.Maui.Themes
{
    /// <summary>A control that owns theme resources.</summary>
    public interface IParentThemeElement
    {
    }
}
