/*
 * Code-behind for the WPF control placed inside Host; it has no logic beyond loading its XAML
 * markup through InitializeComponent.
 */
namespace MassRegisterUsageOverrideImportClient
{
    using System.Windows;
    using System.Windows.Controls;

    using NORDABEX.UMS.Client.Presentation;
    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.Presentation.Forms;

    /// <summary>
    /// Interaction logic for View.xaml
    /// </summary>
    public partial class View : NordabexUserControl
    {
        public View()
        {
            this.InitializeComponent();
        }
    }
}
