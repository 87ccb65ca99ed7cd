/*
 * WPF view whose constructor only loads its XAML layout; UsageAllowanceTabPage hosts it inside a
 * WinForms element host.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Controls.Rates
{
    /// <summary>
    /// Interaction logic for UsageAllowanceControl.xaml
    /// </summary>
    public partial class UsageAllowanceControl : UserControl
    {
        public UsageAllowanceControl()
        {
            InitializeComponent();
        }
    }
}
