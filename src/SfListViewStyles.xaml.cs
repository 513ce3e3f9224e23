namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Contains all the styles applied for SfListView.
    /// </summary>
    public partial class SfListViewStyles
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfListViewStyles"/> class.
        /// </summary>
        public SfListViewStyles()
        {
            // Loads the XAML style whose SelectionBackground follows the
            // SfListViewFocusedListViewItemBackground dynamic resource.
            InitializeComponent();
        }
    }
}
