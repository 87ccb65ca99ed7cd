/*
 * Backs a form for creating or editing a payment batch. Initialize loads receipt options, users
 * and payment methods from remote services on a background thread, marks the entries already
 * assigned to ActiveBatch, and also loads the batch's existing payments. Checkbox changes on users
 * and payment methods are then copied back into the batch's AssignedUsers and PayMethods
 * collections. ActiveBatch must be set before Initialize, since InitializeCore throws without it.
 * The OK command validates the batch, asks for confirmation when needed, then edits or creates it
 * remotely and requests the form to close.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using static NORDABEX.UMS.Client.Common.ViewModels.Payments.BatchPaymentDetailsViewModel;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    using Utils = NORDABEX.UMS.Client.Utils;

    public class EditBatchViewModel : FormViewModelBase
    {
        #region State Variables

        /// <summary>
        /// Counter rather than a flag: IsInitializing is true while it is above zero, and
        /// Interlocked keeps increments from different threads from being lost.
        /// </summary>
        Int32 _IsInitializing;
        BatchViewModel _ActiveBatch;
        ObservableCollectionFilterConditionsViewModel<ReceiptOptionsViewModel> _ReceiptOptions;
        ObservableCollectionFilterConditionsViewModel<SelectableUserViewModel> _Users;
        ObservableCollectionFilterConditionsViewModel<SelectablePaymentMethodViewModel> _PaymentMethods;
        ObservableCollectionFilterConditionsViewModel<BatchPayMethodDetail> _BatchPayMethodDetails;

        #endregion

        #region Commands

        readonly DelegateCommand _ViewPaymentsCommand;
        readonly DelegateCommand _OKCommand;
        readonly DelegateCommand _CloseCommand;

        /// <summary>
        /// Interest, Penalty, Fee and Forgive are excluded. The same test drives the visible
        /// payment-method filter and the select-all property, so excluded methods are neither shown
        /// nor toggled.
        /// </summary>
        public static Boolean GetIsValidBatchPayMethod(CorePayMethod corePayMethod)
            => corePayMethod != CorePayMethod.Interest
                && corePayMethod != CorePayMethod.Penalty
                && corePayMethod != CorePayMethod.Fee
                && corePayMethod != CorePayMethod.Forgive;

        #endregion

        #region  Main ViewModels

        /// <summary>
        /// The setter subscribes to the new batch so its HasChanges changes are re-raised here, and
        /// raises FormText because GetFormText depends on the batch's BatchID.
        /// </summary>
        public BatchViewModel ActiveBatch
        {
            get { return _ActiveBatch; }
            set
            {
                if (_ActiveBatch != value)
                {
                    _ActiveBatch = value;
                    _ActiveBatch.PropertyChanged += ActiveBatch_PropertyChanged;
                    OnPropertyChanged(() => ActiveBatch);
                    OnPropertyChanged(() => FormText);
                }
            }
        }

        public ObservableCollectionFilterConditionsViewModel<ReceiptOptionsViewModel> ReceiptOptions => _ReceiptOptions;
        public ObservableCollectionFilterConditionsViewModel<SelectableUserViewModel> Users => _Users;
        public ObservableCollectionFilterConditionsViewModel<SelectablePaymentMethodViewModel> PaymentMethods => _PaymentMethods;

        /// <summary>
        /// All returns true on an empty list, so with no users loaded this reads as selected. The
        /// setter flips each item, and each flip goes through Users_ItemPropertyChanged, which
        /// updates AssignedUsers.
        /// </summary>
        public Boolean IsAllUsersSelected
        {
            get { return Users.AllItems.All(o => o.IsSelected); }
            set
            {
                foreach (var User in Users.AllItems)
                    User.IsSelected = value;
            }
        }

        /// <summary>
        /// Compares against AccessManager.UserIDNo. The setter does nothing when the current user
        /// is not among the loaded users.
        /// </summary>
        public Boolean IsCurrentUserSelected
        {
            get
            {
                var UserIDNo = AccessManager.UserIDNo;
                return Users.AllItems.Any(o => o.IsSelected && o.UserIDNo == UserIDNo);
            }
            set
            {
                var UserIDNo = AccessManager.UserIDNo;
                var CurrentUser = Users.AllItems.Where(o => o.UserIDNo == UserIDNo).FirstOrDefault();
                if (CurrentUser != null)
                    CurrentUser.IsSelected = value;
            }
        }

        /// <summary>
        /// Only payment methods that pass GetIsValidBatchPayMethod are read or written, so hidden
        /// methods keep whatever selection they had.
        /// </summary>
        public Boolean IsAllPaymentMethodsSelected
        {
            get { return PaymentMethods.AllItems.Where(o => GetIsValidBatchPayMethod(o.CorePayMethod)).All(o => o.IsSelected); }
            set
            {
                foreach (var paymentMethod in PaymentMethods.AllItems.Where(o => GetIsValidBatchPayMethod(o.CorePayMethod)))
                    paymentMethod.IsSelected = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each true increments and each false decrements. For example, two overlapping true sets
        /// followed by one false leave the count at 1, so the property still reads true.
        /// </summary>
        public Boolean IsInitializing
        {
            get { return _IsInitializing > 0; }
            set
            {
                if (value)
                    Interlocked.Increment(ref _IsInitializing);
                else
                    Interlocked.Decrement(ref _IsInitializing);
                OnPropertyChanged(() => IsInitializing);
            }
        }

        public override Boolean IsFormActive
        {
            get { return base.IsFormActive; }
            // The base assignment runs inside a DeferUpdate scope, which is disposed as soon as
            // the assignment finishes.
            set
            {
                using (DeferUpdate())
                    base.IsFormActive = value;
            }
        }

        public ICommand ViewPaymentsCommand => _ViewPaymentsCommand;
        public ICommand OKCommand => _OKCommand;
        public ICommand CloseCommand => _CloseCommand;

        public ObservableCollectionFilterConditionsViewModel<BatchPayMethodDetail> BatchPayMethodDetails => _BatchPayMethodDetails;

        #endregion

        #region Privates

        /// <summary>
        /// Stored Here so that it can be passed through to the BatchPaymentDetailsViewModel
        /// </summary>
        ModelCollection<BatchPayment> _BatchPaymentList { get; set; } = null;

        /// <summary>
        /// Serialises InitializeCore, so repeated Initialize calls cannot interleave the clearing
        /// and refilling of the shared collections.
        /// </summary>
        readonly Object InitializeLock = new Object();

        #endregion

        #region Constructors

        public EditBatchViewModel()
        {
            _ViewPaymentsCommand = new DelegateCommand(DoViewPaymentsCommand, CanDoViewPaymentsCommand);
            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            _ReceiptOptions = new ObservableCollectionFilterConditionsViewModel<ReceiptOptionsViewModel>();
            _Users = new ObservableCollectionFilterConditionsViewModel<SelectableUserViewModel>();
            _PaymentMethods = new ObservableCollectionFilterConditionsViewModel<SelectablePaymentMethodViewModel>();
            _BatchPayMethodDetails = new ObservableCollectionFilterConditionsViewModel<BatchPayMethodDetail>();

            // Sorting is applied to AllItemsView by property name, so the names must match
            // properties on the item view models.
            _ReceiptOptions.AllItemsView.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            _Users.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
            _Users.AddFilterField(ResourceHolder.GetGridHeaders("NewBatch.User"), "DisplayName");

            _PaymentMethods.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
            // AdditionalFilter hides payment methods rejected by GetIsValidBatchPayMethod, on top
            // of the text filter on DisplayName.
            _PaymentMethods.AdditionalFilter = PaymentMethods_Filter;
            _PaymentMethods.AddFilterField(ResourceHolder.GetGridHeaders("NewBatch.PayMethod"), "DisplayName");

            // These handlers keep ActiveBatch in step with checkbox changes. OnDispose detaches
            // them.
            Users.ItemPropertyChanged += Users_ItemPropertyChanged;
            PaymentMethods.ItemPropertyChanged += PaymentMethods_ItemPropertyChanged;
        }

        /// <summary>
        /// Mirrors one user's IsSelected into ActiveBatch.AssignedUsers, matching by UserIDNo.
        /// Selecting never adds a duplicate, and deselecting removes the first match if there is
        /// one.
        /// </summary>
        void Users_ItemPropertyChanged(Object sender, NORDABEX.UMS.SDK.Common.PropertyChangedEventArgs<SelectableUserViewModel> e)
        {
            var ActiveBatch = this.ActiveBatch;
            if (ActiveBatch == null)
                return;

            if (e.PropertyName == "IsSelected")
            {
                if (e.Object.IsSelected)
                {
                    if (!ActiveBatch.AssignedUsers.Any(o => o.UserIDNo == e.Object.UserIDNo))
                        ActiveBatch.AssignedUsers.Add(e.Object);
                }
                else
                {
                    var AssignedUser = ActiveBatch.AssignedUsers.Where(o => o.UserIDNo == e.Object.UserIDNo).FirstOrDefault();
                    if (AssignedUser != null)
                        ActiveBatch.AssignedUsers.Remove(AssignedUser);
                }
                RaiseUsersSelectedEvents();
            }
        }

        Boolean PaymentMethods_Filter(Object item)
        {
            var paymentMethod = item as SelectablePaymentMethodViewModel;

            if (paymentMethod == null)
                return false;

            return GetIsValidBatchPayMethod(paymentMethod.CorePayMethod);
        }

        /// <summary>
        /// Mirrors a payment method's IsSelected into ActiveBatch.PayMethods. A method cannot be
        /// deselected while any payment in _BatchPaymentList uses it: the user is told, and the
        /// checkbox is set back to true.
        /// </summary>
        void PaymentMethods_ItemPropertyChanged(Object sender, NORDABEX.UMS.SDK.Common.PropertyChangedEventArgs<SelectablePaymentMethodViewModel> e)
        {
            // hasChanges records HasChanges before this change. If the deselection is refused,
            // setHasChanges takes that earlier value, so a form that had no changes is reset
            // afterwards.
            var setHasChanges = true;
            var hasChanges = HasChanges;
            var paymentMethodInUse = false;
            var ActiveBatch = this.ActiveBatch;
            if (ActiveBatch == null)
                return;

            if (e.PropertyName == "IsSelected")
            {
                if (e.Object.IsSelected)
                {
                    if (!ActiveBatch.PayMethods.Any(o => o.PayMethodID == e.Object.PayMethodID))
                        ActiveBatch.PayMethods.Add(e.Object);
                }
                else
                {
                    var AssignedPayMethod = ActiveBatch.PayMethods.Where(o => o.PayMethodID == e.Object.PayMethodID).FirstOrDefault();

                    // _BatchPaymentList is filled by InitializeCore. Setting IsSelected back to
                    // true re-enters this handler, and that nested call adds nothing because the
                    // method was never removed from PayMethods.
                    if (_BatchPaymentList.Any(x => x.PayMethodDetails.Any(y => y.PayMethod.PayMethodID == e.Object.PayMethodID)))
                    {
                        MessageBox.Show($"{e.Object.PayMethod} is already being used as part of a batch payment", "Batch Payment", MessageBoxButton.OK, MessageBoxImage.Hand);
                        e.Object.IsSelected = true;

                        setHasChanges = hasChanges;
                        AssignedPayMethod = null;
                        paymentMethodInUse = true;
                    }
                    else
                    {
                        if (AssignedPayMethod != null)
                            ActiveBatch.PayMethods.Remove(AssignedPayMethod);
                    }

                }
                // On a refused deselection the select-all state has not really changed, so no
                // notification is raised.
                if (!paymentMethodInUse)
                    RaisePaymentMethodsSelectedEvents();
            }

            // Reached only when a deselection was refused on a form that had no changes before, so
            // the toggle does not leave HasChanges set.
            if (e.PropertyName == "IsSelected" && !setHasChanges)
            {
                ResetHasChanges();
            }

        }

        /// <summary>
        /// Re-raises the batch's HasChanges as this view model's HasChanges, which CanDoOKCommand
        /// reads.
        /// </summary>
        void ActiveBatch_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (ActiveBatch == null)
                return;

            if (e.PropertyName.Equals("HasChanges"))
                OnPropertyChanged(() => HasChanges);
        }

        /// <summary>
        /// Returns at once. Loading runs on a background thread, and IsInitializing disables the OK
        /// and view-payments commands until it finishes.
        /// </summary>
        public void Initialize()
        {
            new Thread(TryInitializeCore) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Exceptions are shown in a message box instead of escaping the background thread.
        /// </summary>
        void TryInitializeCore()
        {
            try { InitializeCore(); }
            catch (ExceptionManager.FacadeException ex) { this.ShowMessageBox(ex); }
            catch (Exception ex) { this.ShowMessageBox(ex); }
        }

        /// <summary>
        /// Clears all three lists, fetches the pre-populated lists and the batch's payments, and
        /// refills each list inside DeferUpdate before applying its filter. The finally block
        /// always ends the initializing state and clears HasChanges, so the loading itself never
        /// counts as an edit.
        /// </summary>
        protected void InitializeCore()
        {
            lock (InitializeLock)
            {
                IsInitializing = true;
                UseWaitCursor = true;

                try
                {
                    ReceiptOptions.ClearItems();
                    Users.ClearItems();
                    PaymentMethods.ClearItems();

                    var ActiveBatch = this.ActiveBatch;
                    if (ActiveBatch == null)
                        throw new InvalidOperationException("Cannot initialize without an active batch.");

                    // The pre-populated lists are fetched for the current company and user. The
                    // batch payments are fetched by BatchID and stored for the deselection check
                    // and the details window.
                    var preloaded = Utils.RemoteObjects.Invoke<Interfaces.IPaymentsUtils, PrePopulateEditBatch>(r => r.PrePopulateEditBatch(AccessManager.CompanyID, AccessManager.UserIDNo));
                    _BatchPaymentList = Utils.RemoteObjects.Invoke<Interfaces.IPayment, ModelCollection<BatchPayment>>(r => r.ListBatchPayments(ActiveBatch.BatchID));
                    var batchPayMethodDetails = new Dictionary<Int32, BatchPayMethodDetail>();

                    using (ReceiptOptions.DeferUpdate())
                    {
                        foreach (var Item in preloaded.ReceiptOptions)
                        {
                            var Item2 = new ReceiptOptionsViewModel(Item);
                            // ActiveBatch.ReceiptOptions is set to the view model instance that is
                            // in the list, replacing any earlier instance the batch held.
                            if (Item.ReceiptOptionsID == ActiveBatch.ReceiptOptionsID)
                                using (ActiveBatch.DeferUpdate())
                                    ActiveBatch.ReceiptOptions = Item2;

                            ReceiptOptions.AllItems.Add(Item2);
                        }
                    }
                    ReceiptOptions.ApplyFilter();

                    using (Users.DeferUpdate())
                    {
                        foreach (var Item in preloaded.Users)
                        {
                            var Item2 = new SelectableUserViewModel(Item);
                            // IsSelected is set before the item is added to Users, so this initial
                            // state is not echoed back into AssignedUsers.
                            using (Item2.DeferUpdate())
                                Item2.IsSelected = ActiveBatch.AssignedUsers.Any(o => o.UserIDNo == Item.UserIDNo);

                            Users.AllItems.Add(Item2);
                        }

                    }
                    Users.ApplyFilter();

                    // The select-all and current-user values depend on the freshly loaded list, so
                    // they are raised once loading is done.
                    RaiseUsersSelectedEvents();

                    using (PaymentMethods.DeferUpdate())
                    {
                        foreach (var Item in preloaded.PaymentMethods)
                        {
                            var Item2 = new SelectablePaymentMethodViewModel(Item);
                            // Same as for users: selection comes from ActiveBatch.PayMethods
                            // matched by PayMethodID, and is set before the item joins the
                            // collection.
                            using (Item2.DeferUpdate())
                                Item2.IsSelected = ActiveBatch.PayMethods.Any(o => o.PayMethodID == Item.PayMethodID);

                            PaymentMethods.AllItems.Add(Item2);
                        }
                    }

                    using (BatchPayMethodDetails.DeferUpdate())
                    {
                        BatchPayMethodDetails.AllItems.AddRange(batchPayMethodDetails.Values);
                    }
                    RaisePaymentMethodsSelectedEvents();
                }
                finally
                {
                    IsInitializing = false;
                    UseWaitCursor = false;
                    // Clears any change flags set while loading, so OK stays disabled until the
                    // user edits something.
                    ResetHasChanges();
                }
            }
        }

        /// <summary>
        /// Opens the payment details window as a modal dialog for a saved batch, one with BatchID
        /// above 0. It hands over the already loaded _BatchPaymentList and refreshes the view model
        /// before showing it.
        /// </summary>
        void DoViewPaymentsCommand()
        {
            if (!CanDoViewPaymentsCommand())
                return;

            var ActiveBatch = this.ActiveBatch;
            if (ActiveBatch == null
                || ActiveBatch.BatchID <= 0)
                return;

            try
            {
                using (var viewModel = new BatchPaymentDetailsViewModel(_BatchPaymentList))
                {
                    viewModel.BatchID = ActiveBatch.BatchID;
                    viewModel.Refresh();

                    using (var window = new Windows.Payments.BatchPaymentDetailsWindow())
                    {
                        // The owner is cleared in finally, so it is released even if ShowDialog
                        // throws.
                        SetWindowOwner(window);
                        try
                        {
                            window.ViewModel = viewModel;
                            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            window.ShowDialog();
                        }
                        finally
                        {
                            ClearWindowOwner(window);
                        }
                    }
                }
            }
            catch (ExceptionManager.FacadeException ex) { this.ShowMessageBox(ex); }
            catch (Exception ex) { this.ShowMessageBox(ex); }
        }

        /// <summary>
        /// Disabled while loading and for batches not yet saved.
        /// </summary>
        Boolean CanDoViewPaymentsCommand()
        {
            if (IsInitializing)
                return false;

            var ActiveBatch = this.ActiveBatch;
            if (ActiveBatch == null
                || ActiveBatch.BatchID <= 0)
                return false;

            return true;
        }

        /// <summary>
        /// Turns on data-annotation validation and re-raises every property so errors appear, then
        /// stops if the batch is invalid. If the batch already has an actual count and its date
        /// changed, a Yes answer is required. After that it stamps the altering user and calls
        /// EditBatch for a positive BatchID or CreateBatch otherwise.
        /// </summary>
        void DoOKCommand()
        {
            if (!CanDoOKCommand())
                return;

            var ActiveBatch = this.ActiveBatch;
            if (ActiveBatch == null)
                return;

            if (!ActiveBatch.IsDataAnnotationValidationEnabled)
                ActiveBatch.IsDataAnnotationValidationEnabled = true;

            ActiveBatch.NotifyAllPropertiesChanged();

            if (!ActiveBatch.IsValid)
                return;

            if(ActiveBatch.ActualCount > 0 && ActiveBatch.HasBatchDateChanged)
            {
                var msg = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.Batch_ChangeBatchDateAllLoans);

                if (this.ShowMessageBox(msg, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                    return;
            }

            try
            {
                ActiveBatch.Model.UserAltered.UserIDNo = AccessManager.UserIDNo;

                if (ActiveBatch.BatchID > 0)
                    Utils.RemoteObjects.Invoke<Interfaces.IPayment>(r => r.EditBatch(ActiveBatch.Model));
                else
                    Utils.RemoteObjects.Invoke<Interfaces.IPayment>(r => r.CreateBatch(ActiveBatch.Model));

                // The form closes with a true result only after the remote call returned without
                // an exception.
                RaiseRequestClose(true);
            }

            catch (ExceptionManager.FacadeException ex)
            {
                // This exact message text marks the batch number as a duplicate on the batch.
                // Every facade error, including this one, is then shown to the user.
                if (ex.Message == "The batch number already exists.")
                    this.ActiveBatch.BatchNumberAlreadyExists = true;
                this.ShowMessageBox(ex.Message, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex) { this.ShowMessageBox(ex); }
        }

        /// <summary>
        /// OK needs loading to be finished, a batch to be present, and pending changes.
        /// </summary>
        Boolean CanDoOKCommand()
        {
            if (IsInitializing)
                return false;

            var ActiveBatch = this.ActiveBatch;
            if (ActiveBatch == null)
                return false;

            if (!HasChanges)
                return false;

            return true;
        }

        void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            RaiseRequestClose(false);
        }

        /// <summary>
        /// Close is always available and closes with a false result.
        /// </summary>
        Boolean CanDoCloseCommand() => true;

        #endregion

        #region Helpers

        /// <summary>
        /// Both properties are computed from the user list, so they are refreshed together after
        /// any user selection change.
        /// </summary>
        void RaiseUsersSelectedEvents()
        {
            OnPropertyChanged(() => IsAllUsersSelected);
            OnPropertyChanged(() => IsCurrentUserSelected);
        }

        void RaisePaymentMethodsSelectedEvents()
        {
            OnPropertyChanged(() => IsAllPaymentMethodsSelected);
        }

        /// <summary>
        /// A missing batch or a BatchID of 0 gives the Add title, and any other value gives the
        /// Update title.
        /// </summary>
        protected override string GetFormText()
        {
            var formMode = ActiveBatch == null || ActiveBatch.BatchID == 0 ? FormMode.Add : FormMode.Update;
            return AccessManager.GetFormText("NewBatch", formMode);
        }

        /// <summary>
        /// Detaches the handlers attached by the ActiveBatch setter and the constructor before base
        /// disposal.
        /// </summary>
        protected override void OnDispose()
        {
            _ActiveBatch.PropertyChanged -= ActiveBatch_PropertyChanged;

            _PaymentMethods.ItemPropertyChanged -= PaymentMethods_ItemPropertyChanged;
            _Users.ItemPropertyChanged -= Users_ItemPropertyChanged;

            base.OnDispose();
        }

        #endregion
    }
}
