using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The hazard level list with its Add, Edit, Delete and Close buttons, bound to SetupHazardLevelController.
    /// </summary>
    public partial class SetupHazardLevelView : NordabexUserControl
    {
        public SetupHazardLevelView()
        {
            InitializeComponent();
        }
    }
}
