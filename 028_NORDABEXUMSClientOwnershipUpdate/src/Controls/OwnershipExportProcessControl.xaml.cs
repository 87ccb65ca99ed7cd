namespace NORDABEX.UMS.Client.OwnershipUpdate.Controls {

    using NORDABEX.UMS.Client.Presentation;

    /// <summary>
    /// Interaction logic for OwnershipExportProcessControl.xaml
    /// </summary>
    public partial class OwnershipExportProcessControl : NordabexUserControl
    {
        /// <summary>
        /// Its XAML holds only an empty grid, so this control shows nothing of its own.
        /// </summary>
        public OwnershipExportProcessControl()
        {
            InitializeComponent();
        }
    }
}
