using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Common
{
    /// <summary>
    /// The dialog ComposeEmailController shows: its view binds to the controller (the view's
    /// DataContext), the message fields to the controller's MailMessageViewModel and Send to its
    /// ProcessCommand.
    /// </summary>
    public partial class ComposeEmailPresenter : NordabexWindow
    {
        public ComposeEmailPresenter()
        {
            InitializeComponent();
        }
    }
}
