/*
 * Code-behind for a WPF notes window whose content comes from its XAML; the constructor loads that
 * markup, and the click handler closes the window.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows
{
    /// <summary>
    /// Interaction logic for ViewPopupNotesWindow.xaml
    /// </summary>
    public partial class ViewPopupNotesWindow : NordabexWindow
    {
        public ViewPopupNotesWindow()
        {
            this.InitializeComponent();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
