/*
 * Code-behind for the XAML user control; its constructor only loads the markup through
 * InitializeComponent.
 */
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.UpdateAdjustmentFactorsModuleClient
{
    public partial class View : NordabexUserControl
    {
        public View()
        {
            InitializeComponent();
        }
    }
}
