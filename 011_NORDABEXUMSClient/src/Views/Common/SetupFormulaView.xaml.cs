using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Common
{
    /// <summary>
    /// The formula list with its Add, Edit, Delete and Close buttons, bound to
    /// SetupFormulaController.
    /// </summary>
    public partial class SetupFormulaView : NordabexUserControl
    {
        public SetupFormulaView()
        {
            InitializeComponent();
        }
    }
}
