/*
 * Keeps the command list scrolled to whichever menu item the view model asks for. The control
 * watches its DataContext, moves its subscription to the scroll request from the old view model to
 * the new one, and queues each request as a scroll of the list box.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Admin.ApplicationSetup;
using NORDABEX.UMS.SDK.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.ApplicationSetup
{
    /// <summary>
    /// Interaction logic for ApplicationSetupCommandsListControl.xaml
    /// </summary>
    public partial class ApplicationSetupCommandsListControl : UserControl
    {
        #region Constructors

        public ApplicationSetupCommandsListControl()
        {
            InitializeComponent();
            DataContextChanged += ApplicationSetupCommandsControl_DataContextChanged;
        }

        #endregion Constructors

        #region Event Handlers

        private void ApplicationSetupCommandsControl_DataContextChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            // Unsubscribing the outgoing view model stops it from scrolling this control after it
            // has been swapped out; a DataContext of any other type is ignored on either side.
            var oldViewModel = e.OldValue as ApplicationSetupCommandsViewModel;
            if (oldViewModel != null)
            {
                oldViewModel.RequestScrollToMenuItem -= SetupViewModel_RequestScrollToMenuItem;
            }
            var newViewModel = e.NewValue as ApplicationSetupCommandsViewModel;
            if (newViewModel != null)
            {
                newViewModel.RequestScrollToMenuItem += SetupViewModel_RequestScrollToMenuItem;
            }
        }
        private void SetupViewModel_RequestScrollToMenuItem(
            object sender,
            EventArgs<ApplicationSetupMenuItemViewModel> e)
        {
            // At Input priority the scroll runs only after queued higher-priority work such as
            // data binding and rendering, not inside the code that raised the request.
            Dispatcher.BeginInvoke(
                    new Action<object>(MenuItemListBox.ScrollIntoView),
                    DispatcherPriority.Input,
                    e.Value);
        }

        #endregion Event Handlers
    }
}
