using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.RefundProcess
{
    /// <summary>
    /// Interaction logic for RefundProcessConclusionPageControl.xaml
    /// </summary>
    public partial class RefundProcessConclusionPageControl : NordabexUserControl
    {
        /// <summary>
        /// The page has no code-behind logic; it binds to the view model set by the hosting wizard page.
        /// </summary>
        public RefundProcessConclusionPageControl()
        {
            InitializeComponent();
        }
    }
}
