/*
 * Code-behind for a user control whose content and behaviour come entirely from its XAML; the
 * constructor only loads that markup.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Location
{
    /// <summary>
    /// Interaction logic for EditLocationStocksControl.xaml
    /// </summary>
    public partial class EditLocationStocksControl : NordabexUserControl
    {
        public EditLocationStocksControl()
        {
            InitializeComponent();
        }
    }
}
