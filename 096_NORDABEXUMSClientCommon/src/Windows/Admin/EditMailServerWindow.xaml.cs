using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
    /// <summary>
    /// The dialog in which SetupMailServerViewModel edits one mail server's settings
    /// (EditMailServerViewModel).
    /// </summary>
    public partial class EditMailServerWindow : NordabexWindow
    {
        /// <summary>
        /// Builds the window from its XAML; any behaviour comes from the base window.
        /// </summary>
        public EditMailServerWindow()
        {
            InitializeComponent();
        }
    }
}
