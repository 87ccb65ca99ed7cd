using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    /// <summary>
    /// Model page of the mass-add inventory item wizard: the model and date received shared by the items (ModelPageViewModel).
    /// </summary>
    public partial class CommonInfoPageControl : NordabexUserControl
    {
        public CommonInfoPageControl()
        {
            InitializeComponent();
        }
    }
}
