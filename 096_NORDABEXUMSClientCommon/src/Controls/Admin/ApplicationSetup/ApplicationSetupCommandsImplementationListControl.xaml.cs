/*
 * Keeps the menu-item list box scrolled to whatever item the view model asks for. Whenever the
 * DataContext changes, the control moves its RequestScrollToMenuItem handler from the old
 * ApplicationSetupCommandsViewModel to the new one. Each request then queues ScrollIntoView for
 * the requested item on the dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Common.ViewModels.Admin.ApplicationSetup;
using NORDABEX.UMS.SDK.Common;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.ApplicationSetup
{
    public partial class ApplicationSetupCommandsImplementationListControl : UserControl
    {
        public ApplicationSetupCommandsImplementationListControl()
        {
            InitializeComponent();

            // for custom scrolling 
            DataContextChanged += ApplicationSetupCommandsControl_DataContextChanged;
        }

        /// <summary>
        /// Moving the handler off the old context stops a replaced view model from still scrolling
        /// this control. A DataContext of any other type gets no subscription at all.
        /// </summary>
        private void ApplicationSetupCommandsControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // unsubscribe from event
            if (e.OldValue is ApplicationSetupCommandsViewModel)
            {
                var oldContext = e.OldValue as ApplicationSetupCommandsViewModel;
                oldContext.RequestScrollToMenuItem -= SetupViewModel_RequestScrollToMenuItem;
            }

            // scroll to item
            if (e.NewValue is ApplicationSetupCommandsViewModel)
            {
                var newContext = e.NewValue as ApplicationSetupCommandsViewModel;
                newContext.RequestScrollToMenuItem += SetupViewModel_RequestScrollToMenuItem;
            }
        }

        private void SetupViewModel_RequestScrollToMenuItem(object sender, EventArgs<ApplicationSetupMenuItemViewModel> e)
        {
            // The call is queued at Input priority rather than made directly, so the scroll runs
            // later on the UI thread. The requested menu item, e.Value, is passed as the argument
            // to ScrollIntoView.
            Dispatcher.BeginInvoke(new Action<object>(((System.Windows.Controls.ListBox)MenuItemListBox).ScrollIntoView),
                                   System.Windows.Threading.DispatcherPriority.Input,
                                   e.Value);
        }
    }
}
