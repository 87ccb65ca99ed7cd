using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Common
{
    /// <summary>
    /// The variable list with its Add, Edit, Delete and Close buttons, bound to
    /// SetupVariablesController.
    /// </summary>
    public partial class SetupVariablesView : NordabexUserControl
    {
        public SetupVariablesView()
        {
            InitializeComponent();
        }
    }
}
