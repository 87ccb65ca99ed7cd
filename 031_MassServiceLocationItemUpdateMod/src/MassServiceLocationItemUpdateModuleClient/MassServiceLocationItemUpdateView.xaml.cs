namespace MassServiceLocationItemUpdateModuleClient
{
    using NORDABEX.UMS.Client.Presentation;

    /// <summary>
    /// Code-behind for MassServiceLocationItemUpdateView.xaml; the controller sets its DataContext.
    /// </summary>
    public partial class MassServiceLocationItemUpdateView : NordabexUserControl
    {
        public MassServiceLocationItemUpdateView()
        {
            this.InitializeComponent();
        }
    }
}
