/*
 * Code-behind for a file exchange configuration control; its constructor only loads the XAML
 * layout.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Company.ScheduledTaskTypes
{
    /// <summary>
    /// Interaction logic for EditFileExchangeConfiguration.xaml
    /// </summary>
    public partial class EditFileExchangeConfiguration : NordabexUserControl
    {
        public EditFileExchangeConfiguration()
        {
            InitializeComponent();
        }
    }
}
