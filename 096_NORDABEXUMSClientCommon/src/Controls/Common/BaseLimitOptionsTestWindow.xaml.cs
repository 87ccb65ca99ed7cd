/*
 * A window derived from NordabexWindow. Its only code loads the XAML markup through
 * InitializeComponent, and it adds no properties or behaviour of its own.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.Common;
using System.Windows;

namespace NORDABEX.UMS.Client.Common.Controls.Common
{
    /// <summary>
    /// Interaction logic for BaseLimitOptionsTestWindow.xaml
    /// </summary>
    public partial class BaseLimitOptionsTestWindow : NordabexWindow
    {
        public BaseLimitOptionsTestWindow()
        {
            InitializeComponent();
        }
    }
}
