/*
 * Windows Forms host window that runs the designer setup and then places the mass irrigation
 * factor update control in the base form's element host; the caller assigns ViewModel.
 */
using NORDABEX.UMS.Client.MassIrrigationFactorUpdateModuleClient.Controls;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.MassIrrigationFactorUpdateModuleClient
{
    public partial class MassIrrigationFactorUpdateModuleHost : NordabexBaseElementHostForm
    {
        public MassIrrigationFactorUpdateModuleHost()
        {
            InitializeComponent();
            ElementHost.Child = new MassIrrigationFactorUpdateControl();
        }
    }
}
