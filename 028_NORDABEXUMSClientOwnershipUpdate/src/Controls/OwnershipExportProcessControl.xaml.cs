namespace NORDABEX.UMS.Client.OwnershipUpdate.Controls {

    using NORDABEX.UMS.Client.Presentation;

    /// <summary>
    /// Interaction logic for OwnershipExportProcessControl.xaml
    /// </summary>
    public partial class OwnershipExportProcessControl : NordabexUserControl
    {
        /// <summary>
        /// Shows the export's progress.
        /// </summary>
        public OwnershipExportProcessControl()
        {
            InitializeComponent();
        }
    }
}
