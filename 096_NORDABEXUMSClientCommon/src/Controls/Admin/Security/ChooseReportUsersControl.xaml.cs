/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.Security
{
    public partial class ChooseReportUsersControl : UserControl
    {
        public ChooseReportUsersControl()
        {
            InitializeComponent();
        }
    }
}
