/*
 * Backs a form that creates or edits a non-sufficient-funds reversal for one payment, held as the
 * active NsfFeeViewModel. After ActiveNsfFee is set, PopulatePaymentDetails loads that payment's
 * reversible transaction rows on a background thread into FilterConditions. A change to the fee
 * amount starts a background remote tax lookup, whose result is written back to the fee. The
 * pay-method dialog and SaveNSF run on the caller's thread, and SaveNSF ends in a remote CreateNsf
 * or EditNsf call. Four busy counters (tax, refresh, save, pay-method editing) share state through
 * CanInteract and gate CanDoSave, and the background loads return early while no fee is active.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Windows.Transactions;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.FCL.Resource;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.Properties;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.ExceptionManager;
using Nordabex.Ums.Security;
using Resources = NORDABEX.UMS.FWK.UI.Properties.Resources;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF;
using TransactionType = NORDABEX.UMS.Shared.Models.Transactions.TransactionType;
using Address = NORDABEX.UMS.Shared.Models.Address;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF
{
    /// <summary>
    /// Abstract base: derived view models can override the pay-method edit command core, its
    /// can-execute check and the Raise notification helpers, and they share the protected locks.
    /// </summary>
    public abstract class EditNSFViewModelBase : NORDABEX.UMS.Client.ViewModels.FormViewModelBase
    {
        #region Constructor, Private Fields and Initializer

        /// <summary>
        /// Taken only around adding the imported rows to FilterConditions and reapplying the
        /// filter, so other code holding this lock never sees a half-filled list.
        /// </summary>
        protected readonly object PopulateAddLock = new object();
        /// <summary>
        /// Serializes whole PopulatePaymentDetailsCore runs, so two overlapping background loads
        /// cannot interleave clearing the list with filling it.
        /// </summary>
        protected readonly object PopulateLock = new object();
        /// <summary>
        /// Shared by every instance and exposed through RelatedTransactionTypes; it holds a single
        /// transaction type.
        /// </summary>
        private static readonly IEnumerable<TransactionType> _RelatedTransactionTypes = new[] {TransactionType.NonSufficientFundsFeeAdjustment};
        /// <summary>
        /// Created when the type is first used, by loading the label resource assembly by name. Its
        /// strings label the lines of the message shown when a transaction cannot be reversed.
        /// </summary>
        private static readonly System.Resources.ResourceManager _labelResource = new System.Resources.ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", System.Reflection.Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _EditPayMethodDetailsCommand;
        private readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _OpenUserGuide_PostAndCreate;
        /// <summary>
        /// Holds every loaded reversal detail row (AllItems) and the filtered subset shown to the
        /// user (DisplayItems).
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<ReversalPaymentDetailViewModel> _FilterConditions;
        /// <summary>
        /// Guards the swap of the active fee and its event subscriptions in the ActiveNsfFee
        /// setter.
        /// </summary>
        private readonly object ActiveNsfFeeLock = new object();
        protected readonly object UpdateTaxLock = new object();
        private NsfFeeViewModel _ActiveNsfFee;
        private bool _CreateNewPayment;
        /// <summary>
        /// The four busy fields are counters rather than bools, so overlapping true/false pairs
        /// balance: two overlapping tax lookups move the count 0→1→2→1→0, and the flag reads true
        /// until both finish.
        /// </summary>
        private int _IsEditingPayMethodDetails;
        private int _IsRefreshing;
        private int _IsSaving;
        private int _IsUpdatingTax;
        /// <summary>
        /// Null means no explicit choice, and ShowEditPayMethodDetails then derives its value from
        /// the active fee.
        /// </summary>
        private bool? _ShowEditPayMethodDetails;
        private bool _CreateMiscStatement = false;
        /// <summary>
        /// Starts at today, so the MiscStatementDueDate getter's .Value always has a date; the
        /// ActiveNsfFee setter copies the reversal date in only while this is null.
        /// </summary>
        private DateTime? _MiscStatementDueDate = DateTime.Today;
        private long _NsfMasterID;
        private ReportList _StatementReportListSelection;

        public EditNSFViewModelBase()
        {
            _FilterConditions = new BindingListFilterConditionsViewModel<ReversalPaymentDetailViewModel>();
            // The can-execute check reads CanDoSave and ShowEditPayMethodDetails, so the command's
            // enabled state follows the save and visibility notifications.
            _EditPayMethodDetailsCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoEditPayMethodDetailsCommand, CanDoEditPayMethodDetailsCommand);
            _OpenUserGuide_PostAndCreate = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoOpenUserGuide_PostAndCreate, CanDoOpenUserGuide_PostAndCreate);
            // Read once at construction from the remote settings; it stays null when no remote
            // settings are returned.
            this.HelpLink = RemoteSettingsManager.GetRemoteSettings()?.Zendesk.MiscellaneousTransactionsUri;
        }

        #endregion

        #region ActiveNSFFee

        /// <summary>
        /// Looked up through AccessHelper on every read, so a change in rights shows up without
        /// rebuilding the view model.
        /// </summary>
        public static bool HasAddPermission
        {
            get
            {
                return AccessHelper.CanAdd(UMSActivity.NSF);
            }
        }
        public static bool HasEditPermission
        {
            get
            {
                return AccessHelper.CanModify(UMSActivity.NSF);
            }
        }
        public static bool HasDeletePermission
        {
            get
            {
                return AccessHelper.CanDelete(UMSActivity.NSF);
            }
        }
        public static IEnumerable<TransactionType> RelatedTransactionTypes
        {
            get
            {
                return _RelatedTransactionTypes;
            }
        }

        /// <summary>
        /// Setting a new fee unsubscribes from the old one, subscribes to the new one, copies the
        /// validation switch across and may seed the statement due date. All of this happens under
        /// ActiveNsfFeeLock, and the change notifications are raised only after the lock is
        /// released.
        /// </summary>
        public NsfFeeViewModel ActiveNsfFee
        {
            get
            {
                return _ActiveNsfFee;
            }
            set
            {
                lock (ActiveNsfFeeLock)
                {
                    // Reassigning the same instance returns at once, so the subscriptions are not
                    // doubled and no notifications fire.
                    if (_ActiveNsfFee == value)
                    {
                        return;
                    }
                    // Detaching first stops the old fee's property and collection events from
                    // driving tax lookups or totals on this view model.
                    if (_ActiveNsfFee != null)
                    {
                        DetachNsfFee(_ActiveNsfFee);
                    }
                    _ActiveNsfFee = value;
                    if (_ActiveNsfFee != null)
                    {
                        AttachNsfFee(_ActiveNsfFee);
                        // Goes through the ReversalTranDate setter, which writes to the fee only
                        // when the value differs.
                        ReversalTranDate = _ActiveNsfFee.ReversalDate;
                    }
                    if (_ActiveNsfFee != null)
                    {
                        // Keeps the fee's data-annotation validation in step with this form's own
                        // switch.
                        _ActiveNsfFee.IsDataAnnotationValidationEnabled = this.IsDataAnnotationValidationEnabled;
                    }

                    // Only an unset due date takes the new fee's reversal date; a date that is
                    // already set is kept.
                    if(_MiscStatementDueDate == null &&  value != null)
                    {
                        _MiscStatementDueDate = value.ReversalDate;
                    }
                }
                // Raised outside the lock, so handlers that read these properties back cannot
                // block on ActiveNsfFeeLock.
                OnPropertyChanged(() => ActiveNsfFee);
                OnPropertyChanged(() => MiscStatementDueDate);
                OnPropertyChanged(() => ReversalTranDate);
                RaiseNsfFeeEvents();
            }
        }

        /// <summary>
        /// Sums AmountTendered over the fee's selected pay method details; with no active fee it is
        /// 0.
        /// </summary>
        public decimal TotalAmountTendered
        {
            get
            {
                return ActiveNsfFee?.NsfPayMethodDetails.Sum(o => o.AmountTendered) ?? 0;
            }
        }

        public bool CreateNewPayment
        {
            get
            {
                return _CreateNewPayment;
            }
            set
            {
                if (_CreateNewPayment == value)
                {
                    return;
                }
                // Equal values return early, so no notification is raised without a real change.
                _CreateNewPayment = value;
                OnPropertyChanged(() => CreateNewPayment);
            }
        }

        /// <summary>
        /// Offering a new payment makes sense only while creating a fee; an existing fee always
        /// gives false.
        /// </summary>
        public bool CanSetCreateNewPayment
        {
            get
            {
                return ActiveNsfFee != null && ActiveNsfFee.IsNew;
            }
        }
        #endregion

        #region Filter Conditions

        public BindingListFilterConditionsViewModel<ReversalPaymentDetailViewModel> FilterConditions
        {
            get
            {
                return _FilterConditions;
            }
        }

        /// <summary>
        /// Both lists come from FilterConditions; AllPaymentDetails ignores the current filter.
        /// </summary>
        public IEnumerable<ReversalPaymentDetailViewModel> AllPaymentDetails
        {
            get
            {
                return FilterConditions.AllItems;
            }
        }

        public IEnumerable<ReversalPaymentDetailViewModel> DisplayPaymentDetails
        {
            get
            {
                return FilterConditions.DisplayItems;
            }
        }

        /// <summary>
        /// Totals all loaded rows, not only the displayed ones, so a filter does not change the NSF
        /// total.
        /// </summary>
        public decimal TotalPaymentAmount
        {
            get
            {
                return AllPaymentDetails.Sum(o => o.Amount);
            }
        }

        /// <summary>
        /// Adds the fee's NSF amount to the payment total, for example NsfAmount 25 plus rows of 60
        /// and 40 gives 125; with no fee it is 0.
        /// </summary>
        public decimal TotalNSFAmount
        {
            get
            {
                return ActiveNsfFee == null ? 0 : ActiveNsfFee.NsfAmount + TotalPaymentAmount;
            }
        }
        #endregion


        #region IsUpdatingTax

        /// <summary>
        /// Each change re-raises CanInteract and the save notifications, because both depend on
        /// this flag.
        /// </summary>
        public bool IsUpdatingTax
        {
            get
            {
                return _IsUpdatingTax > 0;
            }
            // Callers must pair every true with a false, as the finally blocks do, or the counter
            // stays above zero and the form stays locked.
            private set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsUpdatingTax);
                }
                else
                {
                    Interlocked.Decrement(ref _IsUpdatingTax);
                }
                OnPropertyChanged(() => IsUpdatingTax);
                OnPropertyChanged(() => CanInteract);
                RaiseSaveEvents();
            }
        }
        #endregion
        #region IsRefreshing

        public bool IsRefreshing
        {
            get
            {
                return _IsRefreshing > 0;
            }
            private set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsRefreshing);
                }
                else
                {
                    Interlocked.Decrement(ref _IsRefreshing);
                }
                OnPropertyChanged(() => IsRefreshing);
                OnPropertyChanged(() => CanInteract);
                RaiseSaveEvents();
            }
        }
        #endregion
        #region IsSaving

        /// <summary>
        /// Besides the save notifications this also raises CanDoCancel, which depends only on this
        /// flag.
        /// </summary>
        public bool IsSaving
        {
            get
            {
                return _IsSaving > 0;
            }
            private set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsSaving);
                }
                else
                {
                    Interlocked.Decrement(ref _IsSaving);
                }
                OnPropertyChanged(() => IsSaving);
                OnPropertyChanged(() => CanInteract);
                RaiseSaveEvents();
                RaiseCancelEvents();
            }
        }
        #endregion

        #region IsEditingPayMethodDetails

        /// <summary>
        /// Stays true while the pay-method selection dialog is open, which keeps CanInteract false
        /// and saving disabled.
        /// </summary>
        public bool IsEditingPayMethodDetails
        {
            get
            {
                return _IsEditingPayMethodDetails > 0;
            }
            private set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsEditingPayMethodDetails);
                }
                else
                {
                    Interlocked.Decrement(ref _IsEditingPayMethodDetails);
                }
                OnPropertyChanged(() => IsEditingPayMethodDetails);
                OnPropertyChanged(() => CanInteract);
                RaiseSaveEvents();
                RaiseCancelEvents();
            }
        }
        #endregion
        #region CanInteract

        /// <summary>
        /// False while any background lookup, load, save or pay-method dialog is running.
        /// </summary>
        public bool CanInteract
        {
            get
            {
                return !IsUpdatingTax && !IsSaving && !IsRefreshing && !IsEditingPayMethodDetails;
            }
        }
        #endregion
        #region CanDoSave

        /// <summary>
        /// Requires an active fee, at least one entry in each of the fee's two pay method detail
        /// collections, no busy work and at least one loaded reversal row.
        /// </summary>
        public bool CanDoSave
        {
            get
            {
                return ActiveNsfFee != null && ActiveNsfFee.AllPaymentPayMethodDetails.Count > 0
                    && ActiveNsfFee.NsfPayMethodDetails.Count > 0 && CanInteract && AllPaymentDetails.Count() > 0;
            }
        }

        #endregion
        #region CanDoCancel
        /// <summary>
        /// Cancel stays available during tax lookups and refreshes and is blocked only while
        /// saving.
        /// </summary>
        public bool CanDoCancel
        {
            get
            {
                return !IsSaving;
            }
        }
        #endregion
        #region EditPayMethodDetailsCommand NEW

        public ICommand EditPayMethodDetailsCommand
        {
            get
            {
                return _EditPayMethodDetailsCommand;
            }
        }
        #endregion
        #region OpenUserGuide_PostAndCreate

        public ICommand OpenUserGuide_PostAndCreate
        {
            get
            {
                return _OpenUserGuide_PostAndCreate;
            }
        }

        #endregion
        #region ShowEditPayMethodDetails
        /// <summary>
        /// An explicit value wins; otherwise the editor is shown only for an existing fee, for
        /// example false for a new fee and true for a saved one.
        /// </summary>
        public bool ShowEditPayMethodDetails
        {
            get
            {
                return _ShowEditPayMethodDetails ?? (ActiveNsfFee != null && !ActiveNsfFee.IsNew);
            }
            set
            {
                // The change notification comes from RaiseEditPayMethodDetailsEvents, which
                // derived types may override.
                _ShowEditPayMethodDetails = value;
                RaiseEditPayMethodDetailsEvents();
            }
        }
        #endregion

        /// <summary>
        /// Reset to 0 at the start of each payment-detail load and set to the fee's PayMasterID
        /// after a successful save.
        /// </summary>
        internal long NsfPayMasterID { get; set; }

        public bool CreateMiscStatement
        {
            get 
            { 
                return _CreateMiscStatement; 
            }
            set 
            { 
                // Also raises MiscStatementDueDate and IsMiscStatementPostAndCreate, since both
                // depend on this flag.
                if (_CreateMiscStatement != value)
                {
                    _CreateMiscStatement = value;
                    OnPropertyChanged(() => CreateMiscStatement);
                    OnPropertyChanged(() => MiscStatementDueDate);
                    OnPropertyChanged(() => IsMiscStatementPostAndCreate);
                }
            }
        }

        /// <summary>
        /// Requires delete rights on both listed activities and the company option that allows
        /// post-and-create.
        /// </summary>
        public bool AllowMiscStatementPostAndCreate
        {
            get 
            { 
                return AccessHelper.CanDelete(UMSActivity.ADD_ACCOUNT_MANAGE_CHARGES)
                    && AccessHelper.CanDelete(UMSActivity.ADD_ACCOUNT_APPLY_PAYMENTS) && CompanyOptions.Instance.AllowMiscStmtPostCreate; 
            }
        }

        /// <summary>
        /// Needs both the permission/option check and the user's own choice.
        /// </summary>
        public bool IsMiscStatementPostAndCreate
        {
            get { 
                return AllowMiscStatementPostAndCreate && CreateMiscStatement; 
            }
        }

        /// <summary>
        /// Inclusive comparison: a due date equal to the reversal date passes. When post-and-create
        /// is off this is false, and the indexer then adds no due-date message.
        /// </summary>
        public bool IsMiscDueDateAfterReversalDate
        {
            get 
            { 
                return IsMiscStatementPostAndCreate && MiscStatementDueDate >= ReversalTranDate; 
            }
        } 

        public DateTime MiscStatementDueDate
        {
            get
            {
                // Safe to unwrap because the backing field starts at today and only a non-null fee
                // date is ever copied into it.
                return _MiscStatementDueDate.Value;
            }
            set
            {
                if (_MiscStatementDueDate != value)
                {
                    _MiscStatementDueDate = value;
                    OnPropertyChanged(() => MiscStatementDueDate);
                    OnPropertyChanged(() => IsMiscDueDateAfterReversalDate);
                }
            }
        }

        /// <summary>
        /// Reads fall back to today with no active fee; the setter writes straight into the active
        /// fee, so it needs a fee to be set.
        /// </summary>
        public DateTime ReversalTranDate
        {
            get
            {
                return ActiveNsfFee?.ReversalDate ?? DateTime.Today;
            }
            set
            {
                if (this.ActiveNsfFee.ReversalDate != value)
                {
                    // Also raises MiscStatementDueDate, whose validity is judged against this
                    // date.
                    this.ActiveNsfFee.ReversalDate = value;
                    OnPropertyChanged(() => ReversalTranDate);
                    OnPropertyChanged(() => MiscStatementDueDate);
                }
            }
        }

        public long NsfMasterID
        {
            get
            {
                return _NsfMasterID;
            }
            set
            {
                if (_NsfMasterID != value)
                {
                    _NsfMasterID = value;
                    OnPropertyChanged(() => NsfMasterID);
                }
            }
        }

        /// <summary>
        /// Set by ConfirmPostAndCreate to the report chosen for the miscellaneous statement.
        /// </summary>
        public ReportList StatementReportListSelection
        {
            get
            {
                return _StatementReportListSelection;
            }
            set
            {
                if (_StatementReportListSelection != value)
                {
                    _StatementReportListSelection = value;
                    OnPropertyChanged(() => StatementReportListSelection);
                }
            }
        }

        public string HelpLink { get; private set; }

        #region Methods




        /// <summary>
        /// A new fee amount starts a background tax lookup and refreshes totals. When that lookup
        /// writes TaxAmount, this handler runs again through the TaxAmount case and refreshes the
        /// totals with the new tax.
        /// </summary>
        private void ActiveNsfFee_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "FeeAmount":
                    UpdateTax();
                    RaisePaymentDetailsEvents();
                    break;
                case "TaxAmount":
                case "ReversalDate":
                    RaisePaymentDetailsEvents();
                    break;
            }
        }

        /// <summary>
        /// Handlers from sources other than NsfFeeViewModel are ignored.
        /// </summary>
        private void ActiveNsfFee_NsfPayMethodDetailsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!(sender is NsfFeeViewModel))
            {
                return;
            }
            OnPropertyChanged(() => TotalAmountTendered);
            // Only Add and Remove re-raise CanSetCreateNewPayment; other collection actions update
            // just the tendered total.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                    //Create New Payment can change based on number of payment details added or removed.
                    RaiseCreateNewPaymentEvents();
                    break;
            }
        }


        /// <summary>
        /// Rechecks the can-execute rule, so invoking the command directly still respects the save
        /// and visibility state.
        /// </summary>
        private void DoEditPayMethodDetailsCommand()
        {
            if (!CanDoEditPayMethodDetailsCommand())
                return;
            DoEditPayMethodDetailsCommandCore();
        }
        /// <summary>
        /// Opens the pay-method selection dialog for the fee's payment and replaces the fee's
        /// selected details with the user's choice when they confirm.
        /// </summary>
        protected virtual void DoEditPayMethodDetailsCommandCore()
        {
            // A second invocation while the dialog is already open returns without opening another
            // one.
            if (IsEditingPayMethodDetails)
            {
                return;
            }
            // Works on a local copy, so a fee swap while the dialog is open cannot redirect the
            // update to another fee.
            var ActiveNsfFee = this.ActiveNsfFee;
            if (ActiveNsfFee == null)
            {
                return;
            }
            IsEditingPayMethodDetails = true;
            try
            {
                using (var SelectViewModel = new SelectNSFPayMethodsWindowViewModel())
                {
                    this.SetSameOwner(SelectViewModel);
                    // A record carrying only the PayMasterID is enough for the selection view
                    // model to load that payment's pay method details.
                    var ActivePaymentRecord = new NORDABEX.UMS.Shared.Models.Transactions.PaymentRecord
                    {
                        PayMasterID = ActiveNsfFee.PayMasterID
                    };
                    SelectViewModel.OwnerForm = this.OwnerForm;
                    SelectViewModel.ActivePaymentRecord = new PaymentRecordViewModel(ActivePaymentRecord);
                    // Must be attached before PopulatePayMethodDetails runs: once loading finishes
                    // it ticks each detail whose ID is already on the fee, for example IDs 12 and
                    // 15 come up selected.
                    SelectViewModel.PopulatedPayMethodDetails += (s, e) =>
                    {
                        var CurrentPayMethodDetailIDs = ActiveNsfFee.NsfPayMethodDetails.Select(o => o.PayMethodDetailID).ToArray();
                        foreach (var PayMethodDetail in SelectViewModel.AllPayMethodDetails.ToArray())
                        {
                            PayMethodDetail.IsSelected = CurrentPayMethodDetailIDs.Contains(PayMethodDetail.PayMethodDetailID);
                        }
                    };
                    SelectViewModel.PopulatePayMethodDetails();
                    using (var SelectWindow = new SelectNSFPayMethodsWindow())
                    {
                        SelectWindow.ViewModel = SelectViewModel;
                        this.SetWindowOwner(SelectWindow);
                        SelectWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        var SelectResult = SelectWindow.ShowDialog();
                        // ShowDialog returns a nullable bool, so null or false leaves the fee's
                        // details untouched.
                        if (SelectResult ?? false)
                        {
                            var SelectedPayMethodDetails = SelectViewModel.SelectedPayMethodDetails;
                            // Clearing before adding makes the result match the dialog's selection
                            // exactly instead of merging with the old list.
                            ActiveNsfFee.NsfPayMethodDetails.Clear();
                            ActiveNsfFee.NsfPayMethodDetails.AddRange(SelectViewModel.SelectedPayMethodDetails.Cast<PayMethodDetailViewModel>());
                        }
                        this.ClearWindowOwner(SelectWindow);
                    }
                    this.ClearSameOwner(SelectViewModel);
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
            finally
            {
                // Runs on every path, including after an error, so the busy counter always returns
                // to its earlier value.
                IsEditingPayMethodDetails = false;
                // The set of details may have changed, and CanSetCreateNewPayment depends on it.
                RaiseCreateNewPaymentEvents();
            }
        }
        protected virtual bool CanDoEditPayMethodDetailsCommand()
        {
            // Editing pay methods needs a save-ready form and a visible editor.
            return CanDoSave && ShowEditPayMethodDetails;
        }

        /// <summary>
        /// Returns at once; the load runs on a background thread, which does not keep the process
        /// alive on exit.
        /// </summary>
        public void PopulatePaymentDetails()
        {
            var PopulateThread = new Thread(PopulatePaymentDetailsCore);
            PopulateThread.IsBackground = true;
            PopulateThread.Start();
        }
        protected void PopulatePaymentDetailsCore()
        {
            // Every UI-bound step below runs on this worker thread, so the base class's message
            // box and notification helpers must cope with being called from it.
            lock (PopulateLock)
            {
                // Reads the fee once; a fee swap during the load does not change which payment is
                // queried.
                var ActiveNsfFee = this.ActiveNsfFee;
                if (ActiveNsfFee == null)
                {
                    return;
                }
                IsRefreshing = true;
                this.UseWaitCursor = true;
                try
                {
                    NsfPayMasterID = 0;
                   
                    // The list is emptied before the fetch, so a failed fetch leaves it empty
                    // rather than holding the previous fee's rows.
                    FilterConditions.ClearItems();
                    
                    // Fetches the reversal rows for the fee's payment as a DataTable from the
                    // remote transaction service.
                    DataTable dtbl = RemoteObjects.Invoke<ITransaction, DataTable>(r => r.ListTranDetailsForReversal(ActiveNsfFee.PayMasterID)) ;
                    // If any row's CanReverse column is False, nothing is loaded. The user is
                    // shown a message built from the first row's type, service date, amount and
                    // master ID, and the form is closed.
                    if (dtbl.Select("CanReverse='False'").Length > 0)
                    {
                        var TrantType = dtbl.Rows[0]["TranType"];
                        var TranDate = Convert.ToDateTime(dtbl.Rows[0]["Service"] ).ToShortDateString();
                        object amount = dtbl.Rows[0]["Amount"];
                        object TranNumber = dtbl.Rows[0]["TranMasterID"];

                        string strMessage = Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.TransactionReferenceNotCompleted.ToString()) + Environment.NewLine + Environment.NewLine;
                        strMessage += _labelResource.GetString("lblTranType") + " " + (TrantType != null ? TrantType.ToString() : null) + Environment.NewLine;
                        strMessage += _labelResource.GetString("ldpDate") + " " + TranDate + Environment.NewLine;
                        strMessage += _labelResource.GetString("ltgAmount") + " " + (amount != null ? amount.ToString() : null) + Environment.NewLine;
                        strMessage += _labelResource.GetString("SetupDeposit") + _labelResource.GetString("ltgTranMasterID") + " " + (TranNumber != null ? TranNumber.ToString() : null);
                        // A WPF owner gets a WPF message box and a close request; otherwise the
                        // WinForms owner form is shown the message and closed.
                        if (this.OwnerWindow != null)
                        {
                            this.ShowMessageBox(OwnerWindow, strMessage, this.FormText, MessageBoxButton.OK, MessageBoxImage.Hand);
                            this.RaiseRequestClose(true);
                        }
                        else
                        {
                            this.ShowMessageBox(OwnerForm, strMessage, this.FormText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            var ownerControl = this.OwnerForm as System.Windows.Forms.Control;
                            var ownerFromControlForm = ownerControl?.FindForm();
                            if (ownerFromControlForm != null)
                            {
                                // This runs on the worker thread, so the close is marshalled to
                                // the form's own thread when needed.
                                if (ownerFromControlForm.InvokeRequired)
                                {
                                    ownerFromControlForm.Invoke(new Action(() => {
                                        // Control must be closed from thread that it was created.
                                        ownerFromControlForm.Close();
                                    }));
                                }
                                else
                                {
                                    ownerFromControlForm.Close();
                                }
                            }
                           

                        }
                    }
                    else
                        lock (PopulateAddLock)
                        {
                            using (FilterConditions.DeferUpdate())
                            {
                                FilterConditions.AllItems.AddRange(ReversalPaymentDetailViewModel.ImportModels(dtbl).Select(o => new ReversalPaymentDetailViewModel(o)));

                            }
                            FilterConditions.ApplyFilter();
                            
                        }

                    // Finds loaded rows whose source customer has a positive ID other than the
                    // fee's reversal customer. Only the first such customer is named in an
                    // informational message; when loading was blocked, the list is empty and this
                    // finds nothing.
                    var customers = FilterConditions.AllItems?.Where(detail => detail.CustomerSource?.CustomerID > 0 && detail.CustomerSource.CustomerID != ActiveNsfFee.ReversalCustomerID).Select(detail => detail.CustomerSource);
                    if (customers != null && customers.Any())
                    {
                        var customer = customers.First();
                        this.ShowMessageBox(string.Format(Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.SelectReversalCustomer), customer.AccountNo, customer.CustomerName)
                               , string.IsNullOrEmpty(this.FormText) ? "NSF" : this.FormText, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }

                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
                {
                    this.ShowMessageBox(ex);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex);
                }
                finally
                {
                    // Runs even after an error or the blocked-reversal close, so the totals
                    // refresh and the wait cursor and refresh counter are reset.
                    RaisePaymentDetailsEvents();
                    this.UseWaitCursor = false;
                    IsRefreshing = false;
                }
            }
        }

        /// <summary>
        /// Runs the tax lookup on a background thread, so a fee-amount edit does not block input.
        /// </summary>
        private void UpdateTax()
        {
            var UpdateThread = new Thread(UpdateTaxCore);
            UpdateThread.IsBackground = true;
            UpdateThread.Start();
        }
        private void UpdateTaxCore()
        {
            lock (UpdateTaxLock)
            {
                // Stays 0 unless the remote call succeeds.
                decimal taxAmount = 0;
                IsUpdatingTax = true;
                this.UseWaitCursor = true;
                NsfFeeViewModel ActiveNsfFee = null;
                try
                {
                    ActiveNsfFee = this.ActiveNsfFee;
                    if (ActiveNsfFee == null)
                    {
                        // Returning here still runs the finally block, which skips the write
                        // because no fee was captured.
                        return;
                    }
                    // Sends the fee's model to the remote service and keeps only the returned tax
                    // amount.
                    taxAmount = RemoteObjects.Invoke<ITransaction, NsfFee>(r => r.FetchNsfFeeTax(ActiveNsfFee.Model)).TaxAmount;
                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
                {
                    this.ShowMessageBox(ex);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex);
                }
                finally
                {
                    // Written even after a failed lookup, so an error sets the fee's tax to 0. The
                    // write raises TaxAmount, which refreshes the totals through
                    // ActiveNsfFee_PropertyChanged.
                    if (ActiveNsfFee != null)
                    {
                        ActiveNsfFee.TaxAmount = taxAmount;
                    }
                    this.UseWaitCursor = false;
                    IsUpdatingTax = false;
                }
            }
        }

        #endregion

        #region Public Members


        

        #region SaveNSF
        /// <summary>
        /// Validates, optionally confirms post-and-create and voiding of gateway transactions, may
        /// create a replacement payment, and then creates or edits the NSF remotely. It returns
        /// true only when the remote call succeeds.
        /// </summary>
        public bool SaveNSF()
        {
            // A save already in progress makes this call return false instead of saving twice.
            if (IsSaving)
            {
                return false;
            }
            var ActiveNsfFee = this.ActiveNsfFee;
            if (ActiveNsfFee == null)
            {
                return false;
            }
            // Validation is switched on before IsValid is read, so the fee's own rules are
            // checked.
            ActiveNsfFee.IsValidating = true;
            if (!ActiveNsfFee.IsValid)
            {
                return false;
            }
            // The form-level check covers the indexer's rule that the due date must not fall
            // before the reversal date.
            if (!IsValid)
            {
                return false;
            }
            if (IsMiscStatementPostAndCreate)
            {
                if (!ConfirmPostAndCreate())
                {
                    return false;
                }
            }
            // The user's choice is read once, before the busy state changes.
            bool SelectNewPaymentForNSFTran = this.CreateNewPayment;
            IsSaving = true;
            this.UseWaitCursor = true;
            try
            {
                var voidPayment = false;
                // Before reusing payment dialog we need to determine if any of the tran's payment details will void gateway transactions
                var IsGatewayTransaction = RemoteObjects.Invoke<IPayment, bool>(r => r.FetchPayment(ActiveNsfFee.PayMasterID).PayMethodDetails.Any(o => o.IsGatewayVoidable()));
                // When no detail is gateway-voidable, voidPayment stays false and the user is not
                // asked. The prompt defaults to No.
                if (IsGatewayTransaction)
                {
                    voidPayment = (System.Windows.Forms.MessageBox.Show(Resources.VoidTransactionsConfirmation, Resources.VoidCard, System.Windows.Forms.MessageBoxButtons.YesNo,
                                                        System.Windows.Forms.MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes);
                }

                ActiveNsfFee.Model.voidTransactions = voidPayment;

                if (ActiveNsfFee.IsNew)
                {
                    Payment ExistingPayment = null;
                    // The existing payment is fetched, cut down to the details used by the fee and
                    // shown in the new-payment dialog. If the dialog does not save it, the NSF is
                    // not created and false is returned, with the finally block still clearing the
                    // busy state.
                    if (SelectNewPaymentForNSFTran)
                    {
                        ExistingPayment = RemoteObjects.Invoke<IPayment, Payment>(r => r.FetchPayment(ActiveNsfFee.PayMasterID));

                        bool PaymentSaved = false;

                        StripPayment(ActiveNsfFee, ExistingPayment);

                        var PaymentViewModel = new PaymentViewModel(ExistingPayment);
                        // Marking the payment and each of its pay transactions as already saved
                        // affects how the new-payment dialog treats them.
                        PaymentViewModel.TreatAsSaved = true;
                        foreach (var PayTran in PaymentViewModel.PayTrans)
                        {
                            PayTran.TreatAsSaved = true;
                        }

                        // A saved payment is detected by its PayMasterID changing to a positive
                        // value, since the dialog reports no other result here.
                        PaymentViewModel.PropertyChanged += ((s, e) =>
                        {
                            if (e.PropertyName == "PayMasterID" && PaymentViewModel.PayMasterID > 0)
                            {
                                PaymentSaved = true;
                            }
                        });

                        AccessManager.CUSIMDI.UmsExtendedMethods.ShowNewPaymentDialog(base.OwnerHandle, PaymentViewModel);

                        if (!PaymentSaved)
                        {
                            return false;
                        }
                    }
                    // New fees go through CreateNsf and existing ones through EditNsf; both return
                    // the NSF master ID, which is stored for the caller.
                    NsfMasterID = RemoteObjects.Invoke<ITransaction, long>(r => r.CreateNsf(ActiveNsfFee.Model));
                }
                else
                {
                    NsfMasterID = RemoteObjects.Invoke<ITransaction, long>(r => r.EditNsf(ActiveNsfFee.Model));
                }
                // Recorded only after a successful create or edit.
                NsfPayMasterID = ActiveNsfFee.PayMasterID;
                
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                this.ShowMessageBox(ex);
                return false;
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
                return false;
            }
            finally
            {
                IsSaving = false;
                this.UseWaitCursor = false;
            }
        }
        #endregion SaveNSF

        /// <summary>
        /// Returns true only when the user answers Yes and, if automatic communication activity is
        /// enabled, a statement report was chosen. Errors are shown in a message box and give
        /// false.
        /// </summary>
        private bool ConfirmPostAndCreate()
        {
            try
            {                
                var CreateCommAuto = RemoteObjects.Invoke<IAMSService, bool>(ams => ams.GetAutomaticCommActivity(CompanyOptions.Instance.CompanyID, 1));
                string strMessage = string.Empty;

                // The confirmation wording depends on whether a communication activity will be
                // created automatically.
                if (CreateCommAuto)
                {
                    strMessage = ResourceHolder.GetMessage("MSG_CONFIRM_POST_CREATE_COMM");
                }
                else
                {
                    strMessage = Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.MSG_CONFIRM_POST_AND_CREATE);
                }

                if (System.Windows.Forms.MessageBox.Show(strMessage, "Process NSF", System.Windows.Forms.MessageBoxButtons.YesNo,
                       System.Windows.Forms.MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (CreateCommAuto)
                    {
                        // Choosing a report is needed only in the automatic-communication case; if
                        // no report is returned, the save is abandoned.
                        StatementReportListSelection = Client.Common.Utils.ReportingUtils.GetReportList(ReportTypeEnum.MiscStatement, NORDABEX.UMS.Shared.Models.Reports.ReportView.Individual);
                        if (StatementReportListSelection != null)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }

            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(this.OwnerForm, CustomMessage.Get(ex), this.FormText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this.OwnerForm, CustomMessage.Get(ex), this.FormText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return false;
        }

        /// <summary>
        /// An empty column name means whole-object validation. The result joins the base
        /// data-annotation message with the due-date rule and is an empty string when there are no
        /// errors.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                // With validation switched off this returns null, so no error is shown.
                if (!IsDataAnnotationValidationEnabled)
                {
                    return null;
                }
                bool IsMainRowValidation = string.IsNullOrEmpty(columnName);
                var DataAnnotationMessage = base[columnName];
                var Message = new StringBuilder();
                if (!string.IsNullOrEmpty(DataAnnotationMessage))
                {
                    Message.AppendInNewLine(DataAnnotationMessage);
                }
                // The due-date rule applies to whole-object checks and to the MiscStatementDueDate
                // column only.
                if (IsMainRowValidation || columnName == "MiscStatementDueDate")
                {
                    if (IsMiscStatementPostAndCreate && !IsMiscDueDateAfterReversalDate)
                    {
                        Message.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.MSG_MISC_STMTDUEDATE_BEFORE_REVERSALDATE));
                    }
                }
                return Message.ToString();
            }
        }

        #endregion

        #region Private Members


        /// <summary>
        /// Reduces the fetched payment to the pay method details the NSF uses and zeroes its IDs
        /// and row versions so it can be saved as a new payment. For example, details 11, 12 and 13
        /// with only 12 on the fee leave one detail, whose ID becomes 0.
        /// </summary>
        private void StripPayment(NsfFeeViewModel ActiveNsfFee, NORDABEX.UMS.Shared.Models.Payment ExistingPayment)
        {
            /* this will copy the PMD's from the current payment that were used in the NSF transaction, new payment will select the PMD*/
            if (ActiveNsfFee == null)
            {
                throw new ArgumentNullException("ActiveNsfFee");
            }
            if (ExistingPayment == null)
            {
                throw new ArgumentNullException("ExistingPayment");
            }

            var SelectedPayMethodDetailIDs = ActiveNsfFee.NsfPayMethodDetails.Select(o => o.PayMethodDetailID).ToArray();
            // ToArray takes a snapshot first, so removing items does not change the sequence being
            // looped over.
            foreach (var PayMethodDetail in ExistingPayment.PayMethodDetails.Where(o => !SelectedPayMethodDetailIDs.Contains(o.PayMethodDetailID)).ToArray())
            {              
                ExistingPayment.PayMethodDetails.Remove(PayMethodDetail);
            }
            // Zeroing the IDs and clearing the row versions, along with an unsaved batch, on the
            // payment, its pay transactions and its remaining details lets the copy be saved as a
            // new payment.
            ExistingPayment.PayMasterID = 0;
            ExistingPayment.RowVersion = null;
            ExistingPayment.Batch = new NORDABEX.UMS.Shared.Models.Batch { BatchID = 0 };
            foreach (var PayTran in ExistingPayment.PayTrans)
            {
                PayTran.PayTranID = 0;
                PayTran.RowVersion = null;
            }
            foreach (NORDABEX.UMS.Shared.Models.PayMethodDetail PayMethodDetail in ExistingPayment.PayMethodDetails)
            {
                PayMethodDetail.PayMethodDetailID = 0;
                PayMethodDetail.RowVersion = null;
            }
         }

        /// <summary>
        /// Subscribes to the fee's property and collection events and resets CreateNewPayment from
        /// GetCreateNewPaymentSetting, which returns false for any non-null fee.
        /// </summary>
        private void AttachNsfFee(NsfFeeViewModel NsfFee)
        {
            if (NsfFee == null)
            {
                throw new ArgumentNullException("NsfFee");
            }
            NsfFee.PropertyChanged += ActiveNsfFee_PropertyChanged;
            NsfFee.NsfPayMethodDetailsCollectionChanged += this.ActiveNsfFee_NsfPayMethodDetailsCollectionChanged;
            this.CreateNewPayment = GetCreateNewPaymentSetting(NsfFee);
        }
        /// <summary>
        /// Must remove exactly the handlers that AttachNsfFee adds, so a replaced fee stops calling
        /// into this view model.
        /// </summary>
        private void DetachNsfFee(NsfFeeViewModel NsfFee)
        {
            if (NsfFee == null)
            {
                throw new ArgumentNullException("NsfFee");
            }
            NsfFee.PropertyChanged -= ActiveNsfFee_PropertyChanged;
            NsfFee.NsfPayMethodDetailsCollectionChanged -= this.ActiveNsfFee_NsfPayMethodDetailsCollectionChanged;
        }
        private bool GetCreateNewPaymentSetting(NsfFeeViewModel feeViewModel)
        {
            if (feeViewModel == null)
            {
                throw new ArgumentNullException("feeViewModel");

            }
            return false;
        }

        /// <summary>
        /// Refreshes the totals, the due-date check and the save state after the payment rows, fee
        /// amount, tax or reversal date change.
        /// </summary>
        protected void RaisePaymentDetailsEvents()
        {
            OnPropertyChanged(() => TotalPaymentAmount);
            OnPropertyChanged(() => TotalNSFAmount);
            OnPropertyChanged(() => IsMiscDueDateAfterReversalDate);
            RaiseSaveEvents();
        }
        /// <summary>
        /// Raised after the active fee changes; it includes FormText because the title switches
        /// between new and edit.
        /// </summary>
        protected void RaiseNsfFeeEvents()
        {
            OnPropertyChanged(() => TotalAmountTendered);
            OnPropertyChanged(() => TotalNSFAmount);
            RaiseCreateNewPaymentEvents();
            RaiseSaveEvents();
            OnPropertyChanged(() => FormText);
        }
        private void RaiseCreateNewPaymentEvents()
        {
            OnPropertyChanged(() => CanSetCreateNewPayment);
        }
        /// <summary>
        /// Also refreshes ShowEditPayMethodDetails, since the edit command's availability depends
        /// on CanDoSave.
        /// </summary>
        protected virtual void RaiseSaveEvents()
        {
            OnPropertyChanged(() => CanDoSave);
            RaiseEditPayMethodDetailsEvents();
        }
        protected virtual void RaiseEditPayMethodDetailsEvents()
        {
            OnPropertyChanged(() => ShowEditPayMethodDetails);
        }
        protected virtual void RaiseCancelEvents()
        {
            OnPropertyChanged(() => CanDoCancel);
        }

        /// <summary>
        /// With no fee or an existing fee this gives the edit title; only a new fee gives the new
        /// title.
        /// </summary>
        protected override string GetFormText()
        {
            if (ActiveNsfFee == null || !ActiveNsfFee.IsNew)
            {
                return AccessManager.GetFormText("EditNSF", FormMode.Edit);
            }
            return AccessManager.GetFormText("EditNSF", FormMode.New);
        }

        /// <summary>
        /// Asks the remote service to refund the payment's gateway transactions. A false result
        /// becomes an exception caught here, so every failure ends in an error box and nothing is
        /// rethrown.
        /// </summary>
        private void RefundTransactionOnGateway(NsfFeeViewModel ActiveNsfFee, NORDABEX.UMS.Shared.Models.Gateway Gateway)
        {
            try
            {
                var PayMasterId = ActiveNsfFee.Model.PayMasterID;
                var ListRefundRequests = RemoteObjects.Invoke<ITransaction, bool>(r => r.RefundTransactionOnGateway(PayMasterId));

                if (!ListRefundRequests)
                {
                    throw new System.ArgumentException("Not all transactions were reversed.  Please reconcile your gateway payments.");
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(CustomMessage.Get(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (FaultException ex)
            {
                System.Windows.Forms.MessageBox.Show(CustomMessage.Get(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(CustomMessage.Get(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #region User Guide "Process NSF"
        /// <summary>
        /// The user guide command is always enabled; the handler itself returns early when no link
        /// is configured.
        /// </summary>
        private bool CanDoOpenUserGuide_PostAndCreate()
        {
            return true;
        }

        /// <summary>
        /// Opens the configured guide link through the shell, and does nothing when the settings or
        /// the link are missing.
        /// </summary>
        private void DoOpenUserGuide_PostAndCreate()
        {
            var guideUri = RemoteSettingsManager.GetRemoteSettings()?.Zendesk?.MiscellaneousTransactionsUri;
            if (string.IsNullOrEmpty(guideUri))
            {
                return;
            }
            System.Diagnostics.Process.Start(guideUri);
        }
        #endregion
        #endregion
    }
}
