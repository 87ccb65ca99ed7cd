using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The fields of one isolation condition and its OK and Cancel buttons, bound to IsolationConditionController.
    /// </summary>
    public partial class IsolationConditionView : NordabexUserControl
    {
        public IsolationConditionView()
        {
            InitializeComponent();
        }
    }
}
