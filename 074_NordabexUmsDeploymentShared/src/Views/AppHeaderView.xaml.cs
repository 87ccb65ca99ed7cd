/*
 * Code-behind that only loads this control's XAML-defined content through InitializeComponent.
 */
using System.Windows.Controls;

namespace Nordabex.Ums.Deployment.Shared.Views
{
    public partial class AppHeaderView : UserControl
    {
        public AppHeaderView()
        {
            InitializeComponent();
        }
    }
}
