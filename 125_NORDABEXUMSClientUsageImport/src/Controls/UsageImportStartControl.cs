using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.UsageImport.Controls
{
    /// <summary>
    /// Control for the welcome page; the page shows its name and description, and nothing here binds.
    /// </summary>
    public partial class UsageImportStartControl : NordabexUserControl
    {
        /// <summary>
        /// Initializes a new instance of the UsageImportStartControl class.
        /// </summary>
        public UsageImportStartControl()
        {
            InitializeComponent();
        }
    }
}
