using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.FileExchange
{
    /// <summary>
    /// The list of scheduled file exchange tasks and its add, edit, delete and close buttons, bound to SetupScheduledTaskController.
    /// </summary>
    public partial class SetupScheduledTaskView : NordabexUserControl
    {
        public SetupScheduledTaskView()
        {
            InitializeComponent();
        }
    }
}
