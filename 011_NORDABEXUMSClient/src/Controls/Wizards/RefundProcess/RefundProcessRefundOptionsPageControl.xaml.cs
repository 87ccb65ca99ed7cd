/*
 * Code-behind for the refund-options page of the refund-process wizard. Its only step is building
 * the XAML-declared content in the constructor.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Controls.Wizards.RefundProcess
{
    /// <summary>
    /// Interaction logic for RefundProcessRefundOptionsPageControl.xaml
    /// </summary>

    public partial class RefundProcessRefundOptionsPageControl : NordabexUserControl
    {
        public RefundProcessRefundOptionsPageControl()
        {
            InitializeComponent();
        }
    }
}
