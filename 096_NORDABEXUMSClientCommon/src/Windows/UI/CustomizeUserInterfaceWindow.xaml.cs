namespace NORDABEX.UMS.Client.Common.Windows.UI
{
    /// <summary>
    /// Represents a window to customize the user interface
    /// </summary>
    public partial class CustomizeUserInterfaceWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomizeUserInterfaceWindow"/> class.
        /// </summary>
        public CustomizeUserInterfaceWindow()
        {
            // Customization is bound through XAML and the base window, so no close wiring is added
            // here.
            InitializeComponent();
        }
    }
}
