/*
 * Code-behind for a WPF user control: pressing the left mouse button on its text box asks the
 * control's view model to choose a file, so the path is never typed directly.
 */
namespace NORDABEX.UMS.Client.OwnershipUpdate.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using NORDABEX.UMS.Client.Presentation;
    using NORDABEX.UMS.Client.OwnershipUpdate.ViewModels;

    /// <summary>
    /// Interaction logic for OwnershipExportStartControl.xaml
    /// </summary>
    public partial class OwnershipExportStartControl : NordabexUserControl
    {
        public OwnershipExportStartControl()
        {
            InitializeComponent();
        }

        private void TextBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // With any DataContext other than an OwnershipExportStartViewModel, including
                // none, the click does nothing.
                var ViewModel = this.DataContext as OwnershipExportStartViewModel;
                if (ViewModel != null)
                {
                    ViewModel.DoChooseFile();
                }
            }
        }
    }
}
