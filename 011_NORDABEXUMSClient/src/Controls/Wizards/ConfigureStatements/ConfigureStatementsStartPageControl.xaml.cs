/*
 * Code-behind for the opening configure-statements wizard page. It builds the XAML-defined content
 * and has a Loaded handler that reads DataContext into a local variable.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Controls.Wizards.ConfigureStatements
{
    /// <summary>
    /// Interaction logic for ConfigureStatementsStartPageControl.xaml
    /// </summary>
    public partial class ConfigureStatementsStartPageControl : NordabexUserControl
    {
        public ConfigureStatementsStartPageControl()
        {
            // Creates the XAML-declared content of the page.
            this.InitializeComponent();
        }

        private void StartPage_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext;
        }
    }
}
