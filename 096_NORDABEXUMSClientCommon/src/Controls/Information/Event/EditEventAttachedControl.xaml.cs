/*
 * Connects an EditEventViewModel to a documents grid of attachments. Once the view model has
 * initialized, or at once if it already has, the grid's add, edit and delete buttons follow
 * CanChangeEvent and the grid is reloaded. Later CanChangeEvent changes update the buttons again.
 * Each grid refresh pushes NewCustomerDocuments back into the view model, and two flags keep
 * refreshes raised during initialization or a nested push from doing so.
 */
using System;
using System.ComponentModel;
using System.Windows;
using NORDABEX.UMS.Client.Common.Controls.Customer;
using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using Microsoft.Win32;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;


using System.Windows.Threading;


namespace NORDABEX.UMS.Client.Common.Controls.Information.Event
{
    public partial class EditEventAttachedControl
    {
        /// <summary>
        /// Set while documents are pushed into the view model, so a Refreshed event raised during
        /// that push is ignored instead of pushing again.
        /// </summary>
        private Boolean IsRefreshingViewModelAttachments;
        /// <summary>
        /// Set while InitializeControlAttachments reloads the grid, so Refreshed events from that
        /// reload do not copy the grid's documents back into the view model.
        /// </summary>
        private Boolean IsInitializingControlAttachments;

        public EditEventAttachedControl()
        {
            this.InitializeComponent();

            EventsDocumentsGridControl.DocumentsGridGroup.ParentElement = this;
        }

        private void EventsDocumentsGridControl_Refreshed(Object sender, EventArgs e)
        {
            RefreshViewModelAttachments();
        }

        private void EditViewModel_Initialized(Object sender, EventArgs e)
        {
            // Invoke runs the setup on this control's dispatcher thread and waits for it, so it
            // works whichever thread raises Initialized.
            this.Dispatcher.Invoke(InitializeControlAttachments);
        }

        private void EditViewModel_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            var viewModel = sender as EditEventViewModel;
            if (viewModel == null)
            {
                return;
            }

            if (e.PropertyName == "CanChangeEvent")
            {
                SetAttachmentsButtonEnabled(viewModel.CanChangeEvent);
            }
        }

        private void InitializeControlAttachments()
        {
            var viewModel = DataContext as EditEventViewModel;
            if (viewModel == null)
            {
                return;
            }

            IsInitializingControlAttachments = true;

            try
            {
                SetAttachmentsButtonEnabled(viewModel.CanChangeEvent);
                EventsDocumentsGridControl.RefreshDocuments();

            }
            catch (FacadeException ex)
            {
                // A FacadeException gets its own message, and any other exception uses the default
                // ErrorType. Neither is rethrown, so a failed reload only shows a message box.
                MessageBox.Show(CustomMessage.Get(ex), string.Empty);
            }
            catch (Exception ex)
            {
                MessageBox.Show(CustomMessage.Get(ex, default(ErrorType)), string.Empty);
            }
            finally
            {
                // Cleared in finally so that a failed reload does not leave later grid refreshes
                // ignored.
                IsInitializingControlAttachments = false;
            }
        }

        private void RefreshViewModelAttachments()
        {
            // Example: the grid raises Refreshed inside InitializeControlAttachments,
            // IsInitializingControlAttachments is true, and nothing is copied.
            if (IsRefreshingViewModelAttachments || IsInitializingControlAttachments)
            {
                return;
            }

            IsRefreshingViewModelAttachments = true;

            try
            {
                var viewModel = DataContext as EditEventViewModel;
                if (viewModel == null)
                {
                    return;
                }

                viewModel.RefreshAttachments(EventsDocumentsGridControl.NewCustomerDocuments);
            }
            finally
            {
                IsRefreshingViewModelAttachments = false;
            }   
        }

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            var viewModel = ViewModel as EditEventViewModel;
            if (viewModel == null)
            {
                throw new ArgumentException("Type mismatch", "ViewModel");
            }

            // Subscribing before checking HasInitialized means an initialization that finishes
            // between the two steps still reaches the handler. If it had already finished, the
            // handler is removed and setup runs directly instead of waiting for an event that
            // already fired.
            viewModel.Initialized += EditViewModel_Initialized;
            if (viewModel.HasInitialized)
            {
                viewModel.Initialized -= EditViewModel_Initialized;
                InitializeControlAttachments();
            }
            viewModel.PropertyChanged += EditViewModel_PropertyChanged;

            EventsDocumentsGridControl.ActiveNote = viewModel;
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            var viewModel = ViewModel as EditEventViewModel;
            if (!(ViewModel is EditEventViewModel))
            {
                throw new ArgumentException("Type mismatch", "ViewModel");
            }

            // Unbinding reverses SetManualDataBindings: the grid drops the view model, both
            // handlers are removed, and the base method runs last.
            EventsDocumentsGridControl.ActiveNote = null;

            viewModel.PropertyChanged -= EditViewModel_PropertyChanged;
            viewModel.Initialized -= EditViewModel_Initialized;

            base.ClearManualDataBindings(ViewModel);
        }

        /// <summary>
        /// One flag drives all three buttons, so with CanChangeEvent false none of add, edit or
        /// delete is enabled.
        /// </summary>
        private void SetAttachmentsButtonEnabled(Boolean canChangeEvent)
        {
            EventsDocumentsGridControl.DocumentsGridGroup.EnableAddBtn = canChangeEvent;
            EventsDocumentsGridControl.DocumentsGridGroup.EnableEditBtn = canChangeEvent;
            EventsDocumentsGridControl.DocumentsGridGroup.EnableDeleteBtn = canChangeEvent;
        }
    }
}
