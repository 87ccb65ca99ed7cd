/*
 * Code-behind for a WPF window derived from NordabexWindow, whose constructor builds the window
 * from its XAML markup.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;

namespace NORDABEX.UMS.Client.Common.Windows.AQ2
{
    /// <summary>
    /// Interaction logic for EditAQ2ConfigurationWindow.xaml
    /// </summary>
    public partial class EditAQ2ConfigurationWindow : NordabexWindow
    {
        public EditAQ2ConfigurationWindow()
        {
            // Named elements from the markup stay null until this call creates them.
            InitializeComponent();
        }
    }
}
