namespace NORDABEX.UMS.Client.Common.Windows.UI
{
    /// <summary>
    /// Represents the window to edit a UIEntry
    /// </summary>
    public partial class EditUIEntryLayoutWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditUIEntryLayoutWindow"/> class.
        /// </summary>
        public EditUIEntryLayoutWindow()
        {
            // Editing is bound through XAML and the base window, so no close wiring is added here.
            InitializeComponent();
        }
    }
}
