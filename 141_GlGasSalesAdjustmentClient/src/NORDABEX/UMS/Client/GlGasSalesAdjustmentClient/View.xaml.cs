using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.GlGasSalesAdjustmentClient
{
    /// <summary>
    /// Interaction logic for View.xaml
    /// </summary>
    public partial class View : NordabexUserControl
    {
        public View()
        {
            InitializeComponent();
        }
    }
}
