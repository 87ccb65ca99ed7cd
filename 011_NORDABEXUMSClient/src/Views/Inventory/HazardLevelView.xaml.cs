using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The fields of one hazard level and its OK and Cancel buttons, bound to HazardLevelController.
    /// </summary>
    public partial class HazardLevelView : NordabexUserControl
    {
        public HazardLevelView()
        {
            InitializeComponent();
        }
    }
}
