using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.FileExchange
{
    /// <summary>
    /// The dialog in which EditScheduledTaskController adds or edits one scheduled task; its content, EditScheduledTaskView, is the window's View.
    /// </summary>
    public partial class EditScheduledTaskWindow : NordabexWindow
    {
        public EditScheduledTaskWindow()
        {
            InitializeComponent();
        }
    }
}
