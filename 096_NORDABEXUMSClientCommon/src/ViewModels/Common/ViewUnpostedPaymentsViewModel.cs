/*
 * Lists the unposted payments returned by the IPayment2 service for CustomerID, LocationID and
 * ExcludedPayMasterID, and lets the user pick one to edit or delete. Refresh and RefreshAsync
 * clear the list, reload it and select the first row. Deleting runs on a background thread: it
 * calls the service, counts the deletion in PaymentsDeleted and reloads the list. IsProcessing is
 * the shared guard; while it is set, refresh, edit and delete are refused, and every path clears
 * it again after success or failure. Edit does no work itself and only closes the form with a true
 * result, while Close closes it with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Linq.Expressions;
using System.Threading;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.Common.Controllers.Payments;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.FWK.UI;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common
{
    public class ViewUnpostedPaymentsViewModel : FormViewModelBase
    {
        #region Fields

        /// <summary>
        /// Cleared and refilled on every load; edit and delete both act on SelectedUnpostedPayment
        /// within it.
        /// </summary>
        private readonly SyncSortableBindingList<UnpostedPaymentViewModel> _UnpostedPayments;
        private UnpostedPaymentViewModel _SelectedUnpostedPayment;
        /// <summary>
        /// CustomerID, LocationID and the excluded pay master ID are passed unchanged to
        /// ListUnpostedPayments2, so set them before refreshing.
        /// </summary>
        private Int32 _CustomerID;
        private Int32 _LocationID;
        private Int64 _excludedPayMasterID;
        private Boolean _ShowEditButton;
        /// <summary>
        /// Defaults to false, so delete stays disabled until the caller turns it on, while the edit
        /// button starts enabled.
        /// </summary>
        private Boolean _ShowDeleteButton;

        private readonly DelegateCommand _CloseCommand;
        private readonly DelegateCommand _EditCommand;
        private readonly DelegateCommand _DeleteCommand;
        /// <summary>
        /// Holds only 0 or 1. Unlike a counter, a single false set clears it no matter how many
        /// true sets came before.
        /// </summary>
        private Int32 _IsProcessing;
        /// <summary>
        /// Raised by one for each service delete that returns without throwing; callers read it
        /// through PaymentsDeleted.
        /// </summary>
        private Int32 _PaymentsDeleted;

        #endregion
       
        #region Constructors

        public ViewUnpostedPaymentsViewModel()
        {            
            _UnpostedPayments = new SyncSortableBindingList<UnpostedPaymentViewModel>();
            _CloseCommand = new DelegateCommand(DoClose, CanDoClose);
            _EditCommand = new DelegateCommand(DoEditUnpostedPayment, CanDoEditUnpostedPayment);
            _DeleteCommand = new DelegateCommand(DoDeleteUnpostedPayment, CanDoDeleteUnpostedPayment);
            
            _ShowEditButton = true;
        }

        #endregion

        #region Properties

        public Boolean HasEditPermission
        {
            get
            {
                // Evaluated on every read, so each CanExecute query consults AccessHelper again
                // for the named activity.
                return AccessHelper.CanModify(UMSActivity.Activity157_MoveAccount);
            }
        }

        public Boolean HasDeletePermission
        {
            get
            {
                return AccessHelper.CanDelete(UMSActivity.Activity60_VoidPayment);
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return _CloseCommand;
            }
        }

        public ICommand EditCommand
        {
            get
            {
                return _EditCommand;
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return _DeleteCommand;
            }
        }

        public IEnumerable<UnpostedPaymentViewModel> UnpostedPayments
        {
            get { return _UnpostedPayments; }
        }

        public UnpostedPaymentViewModel SelectedUnpostedPayment
        {
            get
            {
                return _SelectedUnpostedPayment;
            }
            set
            {
                if (_SelectedUnpostedPayment != value)
                {
                    _SelectedUnpostedPayment = value;
                    OnPropertyChanged(() => SelectedUnpostedPayment);
                }
            }
        }

        public Int32 CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                if (_CustomerID != value)
                {
                    _CustomerID = value;
                    OnPropertyChanged(() => CustomerID);
                }
            }
        }

        public Int32 LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                if (_LocationID != value)
                {
                    _LocationID = value;
                    OnPropertyChanged(() => LocationID);
                }
            }

        }

        public Int64 ExcludedPayMasterID
        {
            get
            {
                return _excludedPayMasterID;
            }
            set
            {
                if(_excludedPayMasterID != value)
                {
                    _excludedPayMasterID = value;
                    OnPropertyChanged(() => ExcludedPayMasterID);
                }
            }
        }

        public Boolean ShowEditButton
        {
            get
            {
                return _ShowEditButton;
            }
            set
            {
                if (_ShowEditButton != value)
                {
                    _ShowEditButton = value;
                    OnPropertyChanged(() => ShowEditButton);
                }
            }
        }

        public Boolean ShowDeleteButton
        {
            get
            {
                return _ShowDeleteButton;
            }
            set
            {
                if (_ShowDeleteButton != value)
                {
                    _ShowDeleteButton = value;
                    OnPropertyChanged(() => ShowDeleteButton);
                }
            }
        }

        public Boolean IsProcessing
        {
            get
            {
                return _IsProcessing > 0;
            }
            set
            {
                if (value == true)
                {
                    // Exchange sets the value instead of counting, so nested true sets do not
                    // accumulate.
                    Interlocked.Exchange(ref _IsProcessing, 1);
                }
                else
                {
                    Interlocked.Exchange(ref _IsProcessing, 0);
                }
                OnPropertyChanged(() => IsProcessing);
            }
        }

        public Int32 PaymentsDeleted
        {
            get
            {
                return _PaymentsDeleted;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Runs on the caller's thread and blocks it until the service call and list rebuild
        /// finish.
        /// </summary>
        public void Refresh()
        {
            RefreshCore();
        }

        public void RefreshAsync()
        {
            // A background thread does not keep the process alive at exit; errors are reported
            // through message boxes inside RefreshCore.
            Thread thread = new Thread(() => RefreshCore());
            thread.IsBackground = true;
            thread.Start();
        }
        private void RefreshCore()
        {
            // A refresh or delete already in progress makes this call return without loading
            // anything.
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;
            UseWaitCursor = true;
            try
            {
                InnerRefreshCore();
                
                // The flags are cleared in each branch rather than in finally, so each outcome
                // clears them before any message box is shown.
                IsProcessing = false;
                UseWaitCursor = false;
            }
            catch (FacadeException ex)
            {
                IsProcessing = false;
                UseWaitCursor = false;
                this.ShowMessageBox(ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Exception ex)
            {
                IsProcessing = false;
                UseWaitCursor = false;
                this.ShowMessageBox(CustomMessage.Get(ex, ErrorType.Information), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Runs through ThreadingHelper.SyncInvoke so that the commands re-ask CanExecute
                // now that IsProcessing has changed.
                ThreadingHelper.SyncInvoke(() =>
                {
                    DelegateCommand.InvalidateRequerySuggested();
                });
            }
        }
        private void InnerRefreshCore()
        {
            // The list is emptied before the fetch, so if the service throws the grid stays empty
            // instead of showing stale rows.
            ClearItems();

            foreach (UnpostedPayment item in WcfFactoryController.Invoke<IPayment2, ModelCollection<UnpostedPayment>>(p => p.ListUnpostedPayments2(CustomerID, LocationID,ExcludedPayMasterID)))
            {
                AddItem(new UnpostedPaymentViewModel(item));
            }
            // Selects the first row, or null when nothing came back, which disables both edit and
            // delete.
            SelectedUnpostedPayment = UnpostedPayments.FirstOrDefault();
       }

        private void DoClose()
        {
            if (CanDoClose() == false)
            {
                return;
            }
            RaiseRequestClose(false);
        }

        private Boolean CanDoClose()
        {
            return true;
        }

        private void DoEditUnpostedPayment()
        {
            if (CanDoEditUnpostedPayment() == false)
            {
                return;
            }
            // Edit only ends the dialog with a true result; the chosen payment is still available
            // through SelectedUnpostedPayment.
            RaiseRequestClose(true);
        }

        private Boolean CanDoEditUnpostedPayment()
        {         
            // Every condition must hold. Admins skip only the IsEditable test, not the pay-method
            // test: for example, a non-editable row with a deletable pay method can be edited by
            // an admin but not by anyone else.
            return
                 HasEditPermission &&
                 ShowEditButton &&
                 IsProcessing == false &&
                 SelectedUnpostedPayment != null &&
                 AccountPaymentEntryHelper.IsPayMethodDeletable(SelectedUnpostedPayment.Model.PayMethodType) == true &&
                 (AccessManager.IsAdmin == true ||
                 SelectedUnpostedPayment.IsEditable == true);
        }

        private void DoDeleteUnpostedPayment()
        {
            if (CanDoDeleteUnpostedPayment() == false)
            {
                return;
            }
            // The model is captured before the thread starts, so a later selection change cannot
            // alter which payment is deleted.
            UnpostedPayment itemModel = ((UnpostedPaymentViewModel)this.SelectedUnpostedPayment).Model;
            Thread thread = new Thread(new ParameterizedThreadStart(DeleteUnpostedPaymentCore));
            thread.IsBackground = true;
            thread.Start(itemModel);
        }

        private Boolean CanDoDeleteUnpostedPayment()
        {
            if (HasDeletePermission == false)
            {
                return false;
            }

            if (IsProcessing == true)
            {
                return false;
            }

            if (SelectedUnpostedPayment == null)
            {
                return false;
            }

            // Unlike edit, delete requires IsEditable even for admins.
            if (SelectedUnpostedPayment.IsEditable == false)
            {
                return false;
            }

            if (ShowDeleteButton == false)
            {
                return false;
            }

            return true;
        }

        private void DeleteUnpostedPaymentCore(Object state)
        {
            // The thread state must be an UnpostedPayment; anything else throws on the worker
            // thread.
            UnpostedPayment itemModel = state as UnpostedPayment;
            if (itemModel == null)
            {
                throw new ArgumentException("Type mismatch", "state");
            }

            // The pay-method test is repeated on the worker thread, and a non-deletable payment
            // shows a message and stops before any prompt.
            if (itemModel != null &&
                AccountPaymentEntryHelper.IsPayMethodDeletable(itemModel.PayMethodType) == false)
            {
                this.ShowMessageBox("Unable to delete previously authorized payment.");
                return;
            }

            // Another refresh or delete is running, so this one is dropped silently.
            if (IsProcessing == true)
            {
                return;
            }
            Boolean voidPmt = false;
            // The prompt appears only if some listed row with the same PayMasterID is voidable.
            // Answering No still deletes, just with voidPmt false.
            if (_UnpostedPayments.Any(a => a.Model.PayMasterID == itemModel.PayMasterID && a.Model.IsVoidable) == true)
            {
                MessageBoxResult confirmBox =
                    this.ShowMessageBox(NORDABEX.UMS.FWK.UI.Properties.Resources.MSG_CONFIRM_VOID
                                        , System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

                if (confirmBox == MessageBoxResult.Yes)
                {
                    voidPmt = true;
                }
            }
            // Set only after the prompt, so the user's choice is made before the other commands
            // are locked out.
            IsProcessing = true;
            UseWaitCursor = true;
            try
            {
                {
                    WcfFactoryController.Invoke<IPayment2>
                    (delegate (IPayment2 p)
                    {
                        p.DeleteUnpostedPayment2(itemModel, voidPmt);
                    });
                   // Incremented only after the service call returns, so a failed delete leaves
                   // the count unchanged.
                   System.Threading.Interlocked.Increment(ref _PaymentsDeleted);
                   OnPropertyChanged(() => PaymentsDeleted);
                }
                
                // Reloads from the service, so the list shows what the server now holds and the
                // selection moves to the first row.
                InnerRefreshCore();

                IsProcessing = false;
                UseWaitCursor = false;


            }
            catch (FacadeException ex)
            {
                // If the delete succeeded but the reload failed, PaymentsDeleted has already been
                // incremented and the list may be empty.
                IsProcessing = false;
                UseWaitCursor = false;
                this.ShowMessageBox(ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Exception ex)
            {
                IsProcessing = false;
                UseWaitCursor = false;
                this.ShowMessageBox(CustomMessage.Get(ex, ErrorType.Information), MessageBoxButton.OK, MessageBoxImage.Error);
            }

         }
        #region Private Methods

        private void AddItem(UnpostedPaymentViewModel Item)
        {
            _UnpostedPayments.Add(Item);
        }

        private void ClearItems()
        {
            _UnpostedPayments.Clear();
        }

        /// <summary>
        /// The title comes from the "UnpostedPayments" key, with no form mode.
        /// </summary>
        protected override String GetFormText()
        {
            return AccessManager.GetFormText("UnpostedPayments");
        }


        #endregion
        #endregion
    }
}
