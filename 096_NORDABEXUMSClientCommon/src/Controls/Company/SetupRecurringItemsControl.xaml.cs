/*
 * Code-behind for a WPF control that gives focus to its grid's inner DataGridView whenever the
 * bound SetupRecurringItemsViewModel raises RequestGridFocus. Each DataContext change detaches the
 * handler from the previous view model and attaches it to the new one. As a result, only the
 * current model can move focus.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Threading;
using NORDABEX.UMS.Client.Common.ViewModels.Company;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Company
{
    /// <summary>
    /// SetupRecurringItemsControl.xaml interaction logic
    /// </summary>
    [SuppressMessage(
        "Microsoft.StyleCop.CSharp.ReadabilityRules",
        "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName",
        Justification = "Reviewed. Suppression is OK here.")]
    public partial class SetupRecurringItemsControl : NordabexUserControl
    {
        public SetupRecurringItemsControl()
        {
            this.InitializeComponent();
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(SetupRecurringItemsControl_DataContextChanged);
        }

        private void SetupRecurringItemsControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldViewModel = e.OldValue as SetupRecurringItemsViewModel;
            if (oldViewModel != null)
            {
                // Removing with a new delegate works because delegates compare equal when their
                // target and method match.
                oldViewModel.RequestGridFocus -= new EventHandler(SetupRecurringItemsViewModel_RequestGridFocus);
            }

            var viewModel = e.NewValue as SetupRecurringItemsViewModel;
            if (viewModel != null)
            {
                viewModel.RequestGridFocus += new EventHandler(SetupRecurringItemsViewModel_RequestGridFocus);
            }
        }

        private void SetupRecurringItemsViewModel_RequestGridFocus(object sender, EventArgs e)
        {
            // The cast to Func<bool> is needed because Focus returns bool and BeginInvoke needs a
            // concrete delegate type. Input priority defers the focus until the dispatcher has
            // handled higher-priority work that is already queued, rather than focusing during the
            // view model's call.
            this.Dispatcher.BeginInvoke((Func<bool>)Grid.DataGridView.Focus, DispatcherPriority.Input);
        }
    }
}
