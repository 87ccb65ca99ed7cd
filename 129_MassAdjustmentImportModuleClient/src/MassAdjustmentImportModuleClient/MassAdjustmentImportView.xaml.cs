namespace MassAdjustmentImportModuleClient
{
    using NORDABEX.UMS.Client.Presentation;

    /// <summary>
    /// Code-behind for MassAdjustmentImportView.xaml; the controller sets its DataContext.
    /// </summary>
    public partial class MassAdjustmentImportView : NordabexUserControl
    {
        public MassAdjustmentImportView()
        {
            this.InitializeComponent();
        }
    }
}
