using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.UsageImport.Controls
{
    /// <summary>
    /// Control for the page choosing the previous and the new reading files; the data context is the choose files view model.
    /// </summary>
    public partial class UsageImportChooseFilesControl : NordabexUserControl
    {
        /// <summary>
        /// Initializes a new instance of the UsageImportChooseFilesControl class.
        /// </summary>
        public UsageImportChooseFilesControl()
        {
            InitializeComponent();
        }
    }
}
