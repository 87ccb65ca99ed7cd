/*
 * Code-behind for the route-splitter page of the route-change wizard. It holds no logic beyond
 * building the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Controls.Wizards.RouteChangeWizard.Pages
{
    /// <summary>
    /// Interaction logic for RouteSplitterPageControl.xaml
    /// </summary>
    public partial class RouteSplitterPageControl : NordabexUserControl
    {
        public RouteSplitterPageControl()
        {
            this.InitializeComponent();
        }
    }
}
