using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.UsageImport.Controls
{
    /// <summary>
    /// Control for the page holding the import's warning thresholds and default usages; the data context is the settings view model.
    /// </summary>
    public partial class UsageImportSettingsControl : NordabexUserControl
    {
        /// <summary>
        /// Initializes a new instance of the UsageImportSettingsControl class.
        /// </summary>
        public UsageImportSettingsControl()
        {
            InitializeComponent();
        }
    }
}
