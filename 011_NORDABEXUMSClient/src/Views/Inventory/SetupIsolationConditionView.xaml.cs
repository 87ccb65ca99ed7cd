using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The isolation condition list with its Add, Edit, Delete and Close buttons, bound to SetupIsolationConditionController.
    /// </summary>
    public partial class SetupIsolationConditionView : NordabexUserControl
    {
        public SetupIsolationConditionView()
        {
            InitializeComponent();
        }
    }
}
