namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Holds the theme resources of SfListView: the colors, sizes and brushes that its keys name.
    /// </summary>
    public partial class SfListViewTheme
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfListViewTheme"/> class.
        /// </summary>
        public SfListViewTheme()
        {
            InitializeComponent();
        }
    }
}
