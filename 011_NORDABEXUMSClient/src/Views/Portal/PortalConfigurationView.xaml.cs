/*
 * WPF user control whose layout lives entirely in its XAML markup; the constructor only calls
 * InitializeComponent to load it.
 */
#region Using Directives

using System.Windows.Controls;

using NORDABEX.UMS.Client.Presentation;

#endregion Using Directives

namespace NORDABEX.UMS.Client.Views.Portal
{
    /// <summary>
    /// Interaction logic for PortalConfigurationView.xaml
    /// </summary>
    public partial class PortalConfigurationView : NordabexUserControl
    {
        #region constructors

        public PortalConfigurationView()
        {
            this.InitializeComponent();
        }
        #endregion constructors
    }
}
