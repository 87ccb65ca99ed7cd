using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Common
{
    /// <summary>
    /// One variable with its dated values, bound to VariableController.
    /// </summary>
    public partial class VariableDetailView : NordabexUserControl
    {
        public VariableDetailView()
        {
            InitializeComponent();
        }
    }
}
