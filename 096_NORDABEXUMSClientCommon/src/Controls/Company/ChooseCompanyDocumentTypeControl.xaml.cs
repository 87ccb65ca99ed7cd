/*
 * Code-behind for a WPF control with no logic of its own; the constructor only loads its
 * XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Company
{
    /// <summary>
    /// ChooseCompanyDocumentTypeControl.xaml interaction logic
    /// </summary>
    public partial class ChooseCompanyDocumentTypeControl
    {
        public ChooseCompanyDocumentTypeControl()
        {
            this.InitializeComponent();
        }
    }
}
