/*
 * Code-behind for a WPF control that scrolls its ordered-services checked list box to an item
 * whenever the bound EditRecurringItemViewModel raises RequestViewOrderedService. The subscription
 * follows DataContext: each change detaches the handler from the old view model and attaches it to
 * the new one. As a result, only the current view model can drive the scrolling.
 */
using System.Windows;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Company;
using System.Windows.Threading;
using System;

namespace NORDABEX.UMS.Client.Common.Controls.Company
{
    /// <summary>
    /// EditRecurringItemControl.xaml interaction logic
    /// </summary>
    public partial class EditRecurringItemControl
    {
        public EditRecurringItemControl()
        {
            this.InitializeComponent();

            this.DataContextChanged += new DependencyPropertyChangedEventHandler(EditRecurringItemControl_DataContextChanged);
        }

        private void EditRecurringItemControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldViewModel = e.OldValue as EditRecurringItemViewModel;
            if (oldViewModel != null)
            {
                // Detaching stops a replaced view model from scrolling this control, and its event
                // no longer holds a reference to this control.
                oldViewModel.RequestViewOrderedService -= new EventHandler<EventArgs<RecurringItemServiceAssociationViewModel>>(EditRecurringItemViewModel_RequestViewOrderedService);
            }
            var viewModel = e.NewValue as EditRecurringItemViewModel;
            if (viewModel != null)
            {
                viewModel.RequestViewOrderedService += new EventHandler<EventArgs<RecurringItemServiceAssociationViewModel>>(EditRecurringItemViewModel_RequestViewOrderedService);
            }
        }

        private void EditRecurringItemViewModel_RequestViewOrderedService(object sender, EventArgs<RecurringItemServiceAssociationViewModel> e)
        {
            // Queued at Loaded priority, so the scroll runs after pending data binding and render
            // work rather than inside the view model's call; e.Value is the item brought into
            // view.
            this.Dispatcher.BeginInvoke((System.Action<object>)OrderedServicesCheckedListBox.ScrollIntoView, DispatcherPriority.Loaded, e.Value);
        }
    }
}
