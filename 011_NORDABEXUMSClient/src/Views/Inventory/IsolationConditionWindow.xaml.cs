using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which IsolationConditionController adds or edits one isolation condition; its content, IsolationConditionView, is the window's View.
    /// </summary>
    public partial class IsolationConditionWindow : NordabexWindow
    {
        public IsolationConditionWindow()
        {
            InitializeComponent();
        }
    }
}
