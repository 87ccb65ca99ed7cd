using NORDABEX.UMS.Client.Common.Controls.Company;
using NORDABEX.UMS.Client.Common.ViewModels.Company;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using System;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.Windows.Company
{
    /// <summary>
    /// Interaction logic for EditACHProfilesWindow.xaml
    /// </summary>
    public partial class EditACHProfilesWindow : NordabexWindow
    {
        /// <summary>
        /// Static, so the window comes from the sender; any other sender type is ignored.
        /// </summary>
        private static void EditACHProfilesWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (!(sender is EditACHProfilesWindow editACHProfilesWindow))
            {
                return;
            }

            // Moves logical focus first, then keyboard focus, so typing goes straight into the
            // profiles control once the window shows.
            editACHProfilesWindow.EditACHProfilesControl.Focus();

            _ = Keyboard.Focus(editACHProfilesWindow.EditACHProfilesControl);
        }

        public EditACHProfilesWindow()
        {
            // Must run before the handler is added, since the handler reads the named control.
            this.InitializeComponent();

            this.AddHandler(LoadedEvent, new RoutedEventHandler(EditACHProfilesWindow_Loaded));
        }

        /// <summary>
        /// My custom viewmodel window closing event handler.
        /// </summary>
        /// <param name="sender">NA</param>
        /// <param name="e">NA</param>
        private void ViewModel_RequestClose(object sender, RequestCloseEventArgs e)
        {
            // The view model's close request must carry a result to pass on as the dialog result.
            if (e is null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            // DialogResult is set before Close so the caller sees the view model's result.
            this.DialogResult = e.DialogResult;
            this.Close();
        }

        /// <summary>
        /// Required virtual function to automatically tie event subscriptions between
        /// the view and the view model in order to handle close events.
        /// </summary>
        /// <param name="ViewModel"></param>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            // The base binding runs first; a view model of any other type then throws.
            base.SetManualDataBindings(ViewModel);
            if (!(ViewModel is EditACHProfilesViewModel viewModel))
            {
                throw new ArgumentException("Type mismatch", nameof(ViewModel));
            }

            // Must be matched by the removal in ClearManualDataBindings, or the view model keeps a
            // reference to this window.
            viewModel.RequestClose += new EventHandler<RequestCloseEventArgs>(this.ViewModel_RequestClose);
        }

        /// <summary>
        /// Required virtual function to undo the automatically tie event subscriptions between
        /// the view and the view model in order to handle close events.
        /// </summary>
        /// <param name="ViewModel"></param>
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            if (!(ViewModel is EditACHProfilesViewModel viewModel))
            {
                throw new ArgumentException("Type mismatch", nameof(ViewModel));
            }

            // A new delegate with the same target and method compares equal, so this removes the
            // one added in SetManualDataBindings.
            viewModel.RequestClose -= new EventHandler<RequestCloseEventArgs>(this.ViewModel_RequestClose);

            // The base is cleared last, in reverse order of setup.
            base.ClearManualDataBindings(ViewModel);
        }
    }
}
