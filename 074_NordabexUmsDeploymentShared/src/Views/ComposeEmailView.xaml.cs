/*
 * Code-behind for a user control that does nothing beyond loading its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Nordabex.Ums.Deployment.Shared.Views
{
    public partial class ComposeEmailView : UserControl
    {
        #region : Costructor :
        public ComposeEmailView()
        {
            InitializeComponent();
        }
        #endregion : Costructor :
    }
}
