using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.RefundProcess
{
    /// <summary>
    /// Interaction logic for RefundProcessLimitOptionsPageControl.xaml
    /// </summary>
    public partial class RefundProcessLimitOptionsPageControl : NordabexUserControl
    {
        /// <summary>
        /// The page has no code-behind logic; it binds to the view model set by the hosting wizard page.
        /// </summary>
        public RefundProcessLimitOptionsPageControl()
        {
            InitializeComponent();
        }
    }
}
