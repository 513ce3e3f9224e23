namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Controls the selection of the items of the <see cref="SfListView"/>.
    /// </summary>
    public class SelectionController
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionController"/> class.
        /// </summary>
        public SelectionController(SfListView listView)
        {
            this.ListView = listView;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list view whose selection is controlled.
        /// </summary>
        protected SfListView ListView { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the current item is moved by the keyboard.
        /// </summary>
        internal bool IsInKeyFocus { get; set; }

        #endregion
    }
}
