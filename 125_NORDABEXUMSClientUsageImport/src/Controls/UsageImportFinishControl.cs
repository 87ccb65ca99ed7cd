using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.UsageImport.Controls
{
    /// <summary>
    /// Control for the last page, which saves the import; the data context is the finish view model.
    /// </summary>
    public partial class UsageImportFinishControl : NordabexUserControl
    {
        /// <summary>
        /// Initializes a new instance of the UsageImportFinishControl class.
        /// </summary>
        public UsageImportFinishControl()
        {
            InitializeComponent();
        }
    }
}
