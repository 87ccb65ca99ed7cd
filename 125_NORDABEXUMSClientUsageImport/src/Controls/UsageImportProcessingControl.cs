using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.UsageImport.Controls
{
    /// <summary>
    /// Control for the page that reads the files; the data context is the processing view model.
    /// </summary>
    public partial class UsageImportProcessingControl : NordabexUserControl
    {
        /// <summary>
        /// Initializes a new instance of the UsageImportProcessingControl class.
        /// </summary>
        public UsageImportProcessingControl()
        {
            InitializeComponent();
        }
    }
}
