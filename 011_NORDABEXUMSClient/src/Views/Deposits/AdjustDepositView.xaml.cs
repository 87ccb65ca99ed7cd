/*
 * WPF code-behind whose only behavior is loading its XAML markup when constructed.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Views.Deposits
{
    /// <summary>
    /// Interaction logic for AdjustDepositView.xaml
    /// </summary>
    public partial class AdjustDepositView : NordabexUserControl
    {
        public AdjustDepositView()
        {
            // Elements named in the markup are null until this runs.
            InitializeComponent();
        }
    }
}
