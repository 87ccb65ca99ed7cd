/*
 * Code-behind whose constructor only loads the XAML-defined final deposit application layout
 * through InitializeComponent; it holds no other logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Views.Billing
{
    /// <summary>
    /// Interaction logic for FinalDepositApplicationView.xaml
    /// </summary>
    public partial class FinalDepositApplicationView
    {
        public FinalDepositApplicationView()
        {
            InitializeComponent();
        }
    }
}
