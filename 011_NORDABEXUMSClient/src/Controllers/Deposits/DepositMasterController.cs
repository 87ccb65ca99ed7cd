/*
 * Drives the deposit master dialog. It loads lookup lists and a deposit view model from remote
 * services. Its commands switch the dialog between modify, transfer, increase, interest,
 * apply/refund, adjust and void, and saving sends the view model's data to the matching remote
 * transaction call. The static Create/Edit methods build a window, create and initialize a
 * controller bound to its view, and show it modally; the caller gets the view model back only when
 * the dialog result is true. The action is kept both here and in the view model and synced each
 * way. For transfers, typed account or location numbers start a delayed search that sets the
 * target on the limits model, and saving or closing is blocked while it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Forms;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Deposits;
using NORDABEX.UMS.Client.Views.Deposits;
using NORDABEX.UMS.Client.Services;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Deposits;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Payments;

using System.Linq.Expressions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Controllers.Deposits
{
    public class DepositMasterController : UmsPersistController<DepositMasterViewModel>
    {
        #region Declarations

        /// <summary>
        /// Backing field for DepositTypeID. Initialize writes it directly so that no change
        /// notifications fire during loading.
        /// </summary>
        private int _depositTypeID;
        private DepositMasterAction _action;
        private string _accountNo;
        private string _locationNo;
        private bool _isAllowCustomerDeposit;
        /// <summary>
        /// When true, SetTitle never changes the presenter's title. The static dialog helpers
        /// always pass false.
        /// </summary>
        private bool _isExternal;
        /// <summary>
        /// Wizard instances skip the server load for non-Add actions and skip every remote call in
        /// PersistCore, so the caller receives the edited view model instead.
        /// </summary>
        private bool _isWizardInstance = false;

        private ICommand _modifyCommand;
        private ICommand _transferCommand;
        private ICommand _increaseCommand;
        private ICommand _interestCommand;
        private ICommand _refundCommand;
        private ICommand _adjustCommand;
        private ICommand _paymentCommand;
        private ICommand _historyCommand;
        private ICommand _voidCommand;
        private ICommand _customerCommand;
        private ICommand _locationCommand;

        #endregion Declarations

        #region Constructor
        
        /// <summary>
        /// All other constructors chain here. ViewModel is replaced only when one is passed in.
        /// Action is assigned before any supplied view model is installed, so the Action setter
        /// cannot push it into that view model here. If the action equals the field's default enum
        /// value, the setter does nothing.
        /// </summary>
        public DepositMasterController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, 
            int depositMasterID, DepositMasterAction action, bool isExternal, AccountViewModel account,bool isWizardInstance,
            DepositMasterViewModel depositMasterViewModel)
            : base(uView, uMsgSvc, uErrSvc)
        {
            _isExternal = isExternal;
            DepositMasterID = depositMasterID;
            Action = action;
            Account = account;
            if (depositMasterViewModel != null)
            {
                this.ViewModel = depositMasterViewModel;
            }
            _isWizardInstance = isWizardInstance;
            if (isWizardInstance)
            {
                // Wizard instances always allow customer deposits. This lets the DepositCategories
                // filter offer customer and account categories even when Account.CustomerID is 0.
                AllowCustomerDeposit = true;
            }
        }

        /// <summary>
        /// Opens an existing deposit by ID: not external, no account, not a wizard, no supplied
        /// view model.
        /// </summary>
        public DepositMasterController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc,
           int depositMasterID, DepositMasterAction action)
            : this(uView, uMsgSvc, uErrSvc, depositMasterID, action, false, null,false,null)
        {
        }
        /// <summary>
        /// Same as the overload above with deposit ID 0, which also makes DepositCodes hide
        /// inactive codes.
        /// </summary>
        public DepositMasterController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc,
           DepositMasterAction action)
            : this(uView, uMsgSvc, uErrSvc, 0, action, false, null,false,null)
        {
        }

        public DepositMasterController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, DepositMasterAction action
            , AccountViewModel account,bool isWizardInstance)
            : this(uView, uMsgSvc, uErrSvc, 0, action, false, account,isWizardInstance,null)
        {
        }
        public DepositMasterController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, DepositMasterAction action
            , AccountViewModel account, bool isWizardInstance, DepositMasterViewModel depositMasterViewModel)
            : this(uView, uMsgSvc, uErrSvc, 0, action, false, account,isWizardInstance,depositMasterViewModel)
        {
        }

        #endregion Constructor

        #region Properties

        public int DepositMasterID { get; private set; }
        /// <summary>
        /// Unfiltered lookup lists filled by Initialize. DepositCategories and DepositCodes filter
        /// them on every read.
        /// </summary>
        private DepositCategoryViewModelCollection DepositCategoriesInternal { get; set; }
        private DepositCodeViewModelCollection DepositCodesInternal { get; set; }
        public ArrangementFrequencyViewModelCollection ArrangementFrequencies { get; set; }
        /// <summary>
        /// Also raises DepositTypeID and DepositCategories, because the category filter reads this
        /// flag and bound lists must be rebuilt when it changes.
        /// </summary>
        public bool AllowCustomerDeposit
        {
            get { return _isAllowCustomerDeposit; }
            set
            {
                if (_isAllowCustomerDeposit != value)
                {
                    _isAllowCustomerDeposit = value;
                    this.OnPropertyChanged(() => AllowCustomerDeposit);
                    this.OnPropertyChanged(() => DepositTypeID);
                    this.OnPropertyChanged(() => DepositCategories);
                }
            }
        }

        /// <summary>
        /// Created once on first read and then cached. Its enabled state comes from
        /// CanModifyDeposit, and the same pattern holds for the other action commands.
        /// </summary>
        public ICommand ModifyCommand
        {
            get
            {
                if (_modifyCommand == null)
                {
                    _modifyCommand = new DelegateCommand(DoModifyDeposit, CanModifyDeposit);
                }
                return _modifyCommand;
            }
        }
        public ICommand TransferCommand
        {
            get
            {
                if (_transferCommand == null)
                {
                    _transferCommand = new DelegateCommand(DoTransferDeposit, CanTransferDeposit);
                }
                return _transferCommand;
            }
        }
        public ICommand IncreaseCommand
        {
            get
            {
                if (_increaseCommand == null)
                {
                    _increaseCommand = new DelegateCommand(DoIncreaseDeposit, CanIncreaseDeposit);

                }
                return _increaseCommand;
            }
        }
        public ICommand InterestCommand
        {
            get
            {
                if (_interestCommand == null)
                {
                    _interestCommand = new DelegateCommand(DoCalculateInterest, CanCalculateInterest);
                }
                return _interestCommand;
            }
        }
        public ICommand RefundCommand
        {
            get
            {
                if (_refundCommand == null)
                {
                    _refundCommand = new DelegateCommand(DoRefundDeposit, CanRefundDeposit);
                }
                return _refundCommand;
            }
        }
        public ICommand AdjustCommand
        {
            get
            {
                if (_adjustCommand == null)
                {
                    _adjustCommand = new DelegateCommand(DoAdjustDeposit, CanAdjustDeposit);
                }
                return _adjustCommand;
            }
        }
        public ICommand PaymentCommand
        {
            get
            {
                if (_paymentCommand == null)
                {
                    _paymentCommand = new DelegateCommand(DoMakePayment, CanMakePayment);
                }
                return _paymentCommand;
            }
        }
        public ICommand HistoryCommand
        {
            get
            {
                if (_historyCommand == null)
                {
                    _historyCommand = new DelegateCommand(DoViewHistory, CanViewHistory);
                }
                return _historyCommand;
            }
        }
        public ICommand VoidCommand
        {
            get
            {
                if (_voidCommand == null)
                {
                    _voidCommand = new DelegateCommand(DoVoidDeposit, CanVoidDeposit);
                }
                return _voidCommand;
            }
        }

        /// <summary>
        /// Always executable. DoSearchCustomer itself ignores clicks while a delayed search is
        /// pending.
        /// </summary>
        public ICommand CustomerCommand
        {
            get
            {
                if (_customerCommand == null)
                {
                    _customerCommand = new DelegateCommand(DoSearchCustomer, () => { return true; });
                }
                return _customerCommand;
            }
        }

        public ICommand LocationCommand
        {
            get
            {
                if (_locationCommand == null)
                {
                    _locationCommand = new DelegateCommand(DoSearchLocation, () => { return true; });
                }
                return _locationCommand;
            }
        }

        /// <summary>
        /// Setting the action pushes it into the view model and its limits, retitles the window,
        /// and raises every Is* flag so the view can switch which panel it shows.
        /// </summary>
        public DepositMasterAction Action
        {
            get { return _action; }
            private set
            {
                if (_action != value)
                {
                    _action = value;
                    if (this.ViewModel != null)
                    {
                        // The writes are wrapped in DeferUpdate. The PropertyChanged handler from
                        // Initialize ignores events raised while the view model reports
                        // IsUpdating, so this change is not echoed back.
                        using (this.ViewModel.DeferUpdate())
                        {
                            this.ViewModel.Action = value;
                        }
                        using (this.ViewModel.Limits.DeferUpdate())
                        {
                            this.ViewModel.Limits.Action = value;
                        }
                    }
                    SetTitle();
                    this.OnPropertyChanged(() => Action);
                    this.OnPropertyChanged(() => IsChoice);
                    this.OnPropertyChanged(() => IsAdd);
                    this.OnPropertyChanged(() => IsEdit);
                    this.OnPropertyChanged(() => IsTransfer);
                    this.OnPropertyChanged(() => IsIncrease);
                    this.OnPropertyChanged(() => IsCalculateInterest);
                    this.OnPropertyChanged(() => IsApply);
                    this.OnPropertyChanged(() => IsAdjust);
                    this.OnPropertyChanged(() => IsVoid);
                    this.OnPropertyChanged(() => IsRefund);
                }
            }
        }

        /// <summary>
        /// Maps the current action to a resource string key. None and any unlisted value use the
        /// None key. External controllers and views without a presenter keep their existing title.
        /// </summary>
        private void SetTitle()
        {
            if (_isExternal)
            {
                return;
            }
            if (this.View == null || this.View.Presenter == null)
            {
                return;
            }

            string title = string.Empty;
            switch (_action)
            {
                case DepositMasterAction.Add:
                    title = FWK.UI.ResourceHolder.GetString("DepositMasterAction.Add");
                    break;
                case DepositMasterAction.Modify:
                    title = FWK.UI.ResourceHolder.GetString("DepositMasterAction.Modify");
                    break;
                case DepositMasterAction.Transfer:
                    title = FWK.UI.ResourceHolder.GetString("DepositMasterAction.Transfer");
                    break;
                case DepositMasterAction.Increase:
                    title = FWK.UI.ResourceHolder.GetString("DepositMasterAction.Increase");
                    break;
                case DepositMasterAction.Interest:
                    title = FWK.UI.ResourceHolder.GetString("DepositMasterAction.Interest");
                    break;
                case DepositMasterAction.Apply:
                    title = FWK.UI.ResourceHolder.GetString("DepositMasterAction.Apply");
                    break;
                case DepositMasterAction.Refund:
                    title = FWK.UI.ResourceHolder.GetString("DepositMasterAction.Refund");
                    break;
                case DepositMasterAction.Adjust:
                    title = FWK.UI.ResourceHolder.GetString("DepositMasterAction.Adjust");
                    break;
                case DepositMasterAction.Void:
                    title = FWK.UI.ResourceHolder.GetString("DepositMasterAction.Void");
                    break;
                default:
                    title = FWK.UI.ResourceHolder.GetString("DepositMasterAction.None");
                    break;
            }

            this.View.Presenter.Text = title;
        }
        public AccountViewModel Account { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sends the current action's data to the server and reports success to the base class. Any
        /// failure is shown to the user and returns false, so the dialog stays open. When the
        /// action is None, or the controller is a wizard instance, nothing is sent and true is
        /// returned.
        /// </summary>
        protected override bool PersistCore()
        {
            try
            {
                if (!_isWizardInstance)
                {
                    switch (this.Action)
                    {
                        // Add and Modify send the whole DepositMasterEx model. All other actions
                        // send only the Limits model, stamped with the current user.
                        case DepositMasterAction.Add:
                        case DepositMasterAction.Modify:

                            DepositMasterEx depositMaster = this.ViewModel.Model;
                            RemoteObjects.Invoke<ITransaction>((objTransaction =>
                            {
                                objTransaction.PersistDepositMaster(depositMaster, AccessManager.User,false);
                            }));
                            break;

                        case DepositMasterAction.Transfer:

                            DepositMasterLimit transferlimit = this.ViewModel.Limits.Model;
                            transferlimit.CurrentUser = AccessManager.User;

                            RemoteObjects.Invoke<ITransaction>((objTransaction =>
                            {
                                objTransaction.TransferDeposit(transferlimit);
                            }));
                            break;

                        case DepositMasterAction.Increase:

                            DepositMasterLimit increaselimit = this.ViewModel.Limits.Model;
                            increaselimit.CurrentUser = AccessManager.User;

                            RemoteObjects.Invoke<ITransaction>((objTrans =>
                            {
                                objTrans.IncreaseDeposit(increaselimit);
                            }));
                            break;

                        case DepositMasterAction.Interest:
                        case DepositMasterAction.Apply:
                        case DepositMasterAction.Refund:

                            DepositMasterLimit processlimit = this.ViewModel.Limits.Model;
                            processlimit.CurrentUser = AccessManager.User;
                            // IsInterest comes from the controller's action, but IsRefund and the
                            // apply test read Limits.Action, which the Action setter keeps equal
                            // to it.
                            processlimit.IsInterest = this.Action == DepositMasterAction.Interest;
                            processlimit.IsRefund = this.ViewModel.Limits.Action == DepositMasterAction.Refund;
                            if (this.ViewModel.Limits.Action == DepositMasterAction.Apply)
                            {
                                // For Apply, the override flag can only be turned on here, never
                                // cleared. It is added when the deposit is not apply-eligible but
                                // the limits ask for manual application.
                                processlimit.IsManualOverride |= !this.ViewModel.IsApplyEligible && this.ViewModel.Limits.IsManualApplication;
                            }
                            else
                            {
                                // For Interest and Refund, a refund always forces the override.
                                // Example: Refund with IsManualOverride false gives IsRefund true,
                                // so IsManualOverride becomes true. Interest leaves the flag as it
                                // was.
                                processlimit.IsManualOverride = processlimit.IsManualOverride || processlimit.IsRefund;
                            }

                            RemoteObjects.Invoke<ITransaction>((objTrans =>
                            {
                                objTrans.ProcessDepositMaster(processlimit);
                            }));
                            break;

                        case DepositMasterAction.Adjust:

                            DepositMasterLimit adjustlimit = this.ViewModel.Limits.Model;
                            adjustlimit.CurrentUser = AccessManager.User;

                            RemoteObjects.Invoke<ITransaction>((objTrans =>
                            {
                                objTrans.AdjustDeposit(adjustlimit);
                            }));
                            break;

                        case DepositMasterAction.Void:

                            DepositMasterLimit voidlimit = this.ViewModel.Limits.Model;
                            voidlimit.CurrentUser = AccessManager.User;

                            RemoteObjects.Invoke<ITransaction>((objTrans =>
                            {
                                objTrans.VoidDeposit(voidlimit);
                            }));
                            break;
                    }
                }

                return true;
            }
            catch (FacadeException ex)
            {
                // Passes the facade's column list to the view model before showing the message, so
                // the failing fields can be flagged.
                this.ViewModel.NotifyExceptions(ex.ListColumns);
                this.MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        protected override bool RefreshCore()
        {
            // A refresh reruns the whole load. It refetches the lookup lists and, for Add, builds
            // a fresh blank view model.
            return this.Initialize();
        }

        /// <summary>
        /// Loads lookups, builds or loads the view model, binds the view to this controller and
        /// wires action syncing. Returns false after showing an error if anything throws.
        /// </summary>
        public override bool Initialize()
        {
            try
            {
                // Categories, codes and arrangement frequencies are fetched for the current
                // company on every call.
                var preRequisites = RemoteObjects.Invoke<ITransactionUtils, DepositMasterPreRequisiteWrapper>((objUtils =>
                {
                    return objUtils.PrePopulateDepositMaster(AccessManager.CompanyID);
                }));
                DepositCategoriesInternal = new DepositCategoryViewModelCollection(preRequisites.DepositCategories);
                DepositCodesInternal = new DepositCodeViewModelCollection(preRequisites.DepositCodes);
                ArrangementFrequencies = new ArrangementFrequencyViewModelCollection(preRequisites.ArrangementFrequencies);

                if (this.Action == DepositMasterAction.Add)
                {
                    // A new deposit starts from an empty model tied to the account's customer and
                    // location, dated today with an arrangement starting today. The defaults are
                    // set inside DeferUpdate.
                    var vm = new DepositMasterViewModel(new DepositMasterEx(), this.Action);
                    using (vm.DeferUpdate())
                    {
                        vm.CompanyID = AccessManager.CompanyID;
                        vm.Model.Customer = this.Account.Customer.Model;
                        vm.Model.Location = this.Account.Location.Model;
                        vm.DepositDate = DateTime.Today;
                        vm.Arrangement.StartDate = DateTime.Today;
                    }

                    this.ViewModel = vm;
                }
                else if (!_isWizardInstance)
                {
                    // Loads the stored deposit by DepositMasterID. The limits' customer and
                    // location start as the current account until a transfer search replaces them.
                    DepositMasterViewModel dmvm = new DepositMasterViewModel(
                            RemoteObjects.Invoke<ITransaction, DepositMasterEx>(
                            (objTrans => { return objTrans.GetDepositMasterDetails(this.DepositMasterID); })),
                            this.Action);
                    dmvm.Limits.CustomerID = this.Account.CustomerID;
                    dmvm.Limits.LocationID = this.Account.LocationID;
                    this.ViewModel = dmvm;
                }

                // Written to the field rather than the DepositTypeID property, so no notifications
                // fire and the setter's own view model write is skipped. The view model is then
                // updated under DeferUpdate.
                _depositTypeID = this.ViewModel.Deposit.DepositType.DepositTypeID;
                using (this.ViewModel.DeferUpdate())
                {
                    this.ViewModel.DepositTypeID = this.DepositTypeID;
                }

                // The view binds to the controller, not the view model, so commands, filtered
                // lists and Is* flags are read from here.
                this.View.DataContext = this;
                this.ValidationEnabled = false; //really no way of telling when to enable it!

                // Called again because View, Action and ViewModel are all settled only at this
                // point.
                SetTitle();

                // These read the new ViewModel, so bindings made before it existed must be
                // refreshed.
                OnPropertyChanged(() => IsCustomerDeposit);
                OnPropertyChanged(() => IsLocationDeposit);

                this.ViewModel.PropertyChanged += (s, e) =>
                {
                    if (this.ViewModel.IsUpdating)
                    {
                        return;
                    }

                    // When the view model changes its own action, only the field and title are
                    // updated. The Action setter is bypassed, so the view model is not written
                    // back and the Is* flags are not raised here.
                    if (e.PropertyName.Equals("Action"))
                    {
                        //just sync.
                        _action = this.ViewModel.Action;
                        SetTitle();
                    }
                };

                return true;
            }
            catch (FacadeException ex)
            {
                this.MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        /// <summary>
        /// Opens a blank Add dialog with deposit ID 0 and discards the returned view model.
        /// </summary>
        public static bool CreateNewDepositMaster(IWin32Window owner, AccountViewModel account)
        {
            DepositMasterViewModel dmvmout;
            return ShowDepositMaster(owner, account, 0, DepositMasterAction.Add, false,null, out dmvmout);
        }

        /// <summary>
        /// Wizard form of Add. On OK, dmvmout carries the filled view model and PersistCore has
        /// sent nothing to the server.
        /// </summary>
        public static bool CreateNewDepositMaster(IWin32Window owner, AccountViewModel account, bool isWizardInstance,
            out DepositMasterViewModel dmvmout)
        {
            return ShowDepositMaster(owner, account, 0, DepositMasterAction.Add, isWizardInstance,null, out dmvmout);
        }
        public static bool EditDepositMaster(IWin32Window owner, AccountViewModel account, int depositMasterID, DepositMasterAction action)
        {
            DepositMasterViewModel dmvmout;
            return ShowDepositMaster(owner, account, depositMasterID, action, false,null, out dmvmout);
        }
        /// <summary>
        /// Opens with action None, so IsChoice is true and the user picks an action through the
        /// commands.
        /// </summary>
        public static bool EditDepositMaster(IWin32Window owner, AccountViewModel account, int depositMasterID)
        {
            DepositMasterViewModel dmvmout;
            return ShowDepositMaster(owner, account, depositMasterID, DepositMasterAction.None, false,null, out dmvmout);
        }
        public static bool EditDepositMaster(IWin32Window owner, AccountViewModel account, int depositMasterID,
            DepositMasterAction action,bool isWizardInstance,DepositMasterViewModel dmvm, out DepositMasterViewModel dmvmout)
        {
            return ShowDepositMaster(owner, account, depositMasterID, action, isWizardInstance,dmvm, out dmvmout);
        }
        /// <summary>
        /// Shows the dialog modally. dmvmout stays null unless ShowDialog returns true, and a null
        /// result counts as false.
        /// </summary>
        private static bool ShowDepositMaster(IWin32Window owner, AccountViewModel account, 
            int depositMasterID, DepositMasterAction action, bool isWizardInstance,DepositMasterViewModel dmvm, out DepositMasterViewModel dmvmout)
        {
            var wnd = new DepositMasterWindow(); //open as Non-MDI
            // isExternal is passed as false, so the controller sets the window title itself.
            // Initialize runs before the owner is attached and before the window is shown.
            var dlgCtrl = ShowDepositMaster(wnd.View, account, depositMasterID, action, false, isWizardInstance, dmvm); ;
            if (owner != null) wnd.OwnerForm = owner;
            dmvmout = null;
            bool? bout = wnd.ShowDialog();
            if (bout.GetValueOrDefault())
            {
                dmvmout = dlgCtrl.ViewModel;
            }
            return bout.GetValueOrDefault();
        }

        private static DepositMasterController ShowDepositMaster(IUmsView view, AccountViewModel account,
            int depositMasterID, DepositMasterAction action, bool isExternal, bool isWizardInstance,
            DepositMasterViewModel dmvm)
        {
            // The message and error services use the view's presenter as their parent window. The
            // as casts give null when the presenter is not of that type.
            var objController = new DepositMasterController(view,
                new UmsMessageService(view.Presenter as IWin32Window),
                new UmsErrorService(view.Presenter as Form), depositMasterID, action, isExternal, account, isWizardInstance,dmvm);
            objController.Initialize();

            return objController;
        }

        #endregion Methods

        #region Action related properties

        /// <summary>
        /// Changing the type raises DepositCodes, whose filter depends on it, and copies the value
        /// into the view model.
        /// </summary>
        public int DepositTypeID
        {
            get { return _depositTypeID; }
            set
            {
                if (_depositTypeID != value)
                {
                    _depositTypeID = value;
                    this.OnPropertyChanged(() => DepositTypeID);
                    this.OnPropertyChanged(() => DepositCodes);
                    this.ViewModel.DepositTypeID = value;
                }
            }
        }

        /// <summary>
        /// Each flag is true for exactly one action. The Action setter raises all of them, so the
        /// view can show one panel per action.
        /// </summary>
        public bool IsChoice { get { return Action == DepositMasterAction.None; } }
        public bool IsAdd { get { return Action == DepositMasterAction.Add; } }
        public bool IsEdit { get { return Action == DepositMasterAction.Modify; } }
        public bool IsTransfer { get { return Action == DepositMasterAction.Transfer; } }
        public bool IsIncrease { get { return Action == DepositMasterAction.Increase; } }
        public bool IsCalculateInterest { get { return Action == DepositMasterAction.Interest; } }
        public bool IsApply { get { return Action == DepositMasterAction.Apply; } }
        public bool IsRefund { get { return Action == DepositMasterAction.Refund; } }
        public bool IsAdjust { get { return Action == DepositMasterAction.Adjust; } }
        public bool IsVoid { get { return Action == DepositMasterAction.Void; } }

        public IEnumerable<DepositCodeViewModel> DepositCodes
        {
            get
            {
                // On Add, with ID 0, inactive codes of the selected type are hidden. On an
                // existing deposit, for example ID 12, inactive codes of that type are listed as
                // well.
                return this.DepositCodesInternal.Where((p => p.DepositType.DepositTypeID == this.DepositTypeID
                    && (DepositMasterID > 0 || p.IsActive))); //append all (involved, but inactive) codes on edit
            }
        }

        /// <summary>
        /// Re-evaluated on every read. The AllowCustomerDeposit setter raises this property so
        /// bound lists refresh.
        /// </summary>
        public IEnumerable<DepositCategoryViewModel> DepositCategories
        {
            get
            {
                // Customer deposits need a location and either a customer or AllowCustomerDeposit.
                // Location deposits need a location. Account (revenue) deposits need a customer or
                // AllowCustomerDeposit. With LocationID 0 and CustomerID 5, only Account remains.
                return this.DepositCategoriesInternal.Where((p =>
                    (p.Model == DepositType.Customer && (AllowCustomerDeposit || this.Account.CustomerID > 0) && this.Account.LocationID > 0)
                    || (p.Model == DepositType.Location && this.Account.LocationID > 0)
                    || (p.Model == DepositType.Account && (AllowCustomerDeposit || this.Account.CustomerID > 0))
                ));
            }
        }

        #endregion Action related properties

        #region Actions

        #region Modify

        /// <summary>
        /// Modify only switches the dialog into edit mode. Nothing is saved until PersistCore runs
        /// with the Modify action.
        /// </summary>
        private bool CanModifyDeposit()
        {
            return true;
        }
        private void DoModifyDeposit()
        {
            this.Action = DepositMasterAction.Modify;
        }

        #endregion Modify

        #region Transfer

        private bool CanTransferDeposit()
        {
            // Transfer needs a posted deposit and at least Add-level permission on the payment
            // post transfer activity.
            return this.ViewModel.IsPosted && AccessManager.GetPermission(UMSActivity.PaymentPostTransfer) >= (int)FWK.UI.AccessPermission.Add;
        }
        private void DoTransferDeposit()
        {
            this.Action = DepositMasterAction.Transfer;
        }

        #endregion

        #region Increase

        private bool CanIncreaseDeposit()
        {
            return this.ViewModel.IsPosted;
        }
        private void DoIncreaseDeposit()
        {
            this.Action = DepositMasterAction.Increase;
        }

        #endregion Increase

        #region Calculate Interest
        
        private bool CanCalculateInterest()
        {
            // Enablement for Interest, Refund and Apply comes entirely from flags computed by the
            // view model.
            return this.ViewModel.IsInterestEligible;
        }
        private void DoCalculateInterest()
        {
            this.Action = DepositMasterAction.Interest;
        }

        #endregion Calculate Interest

        #region Refund

        private bool CanRefundDeposit()
        {
            return this.ViewModel.IsRefundEligible;
        }
        private void DoRefundDeposit()
        {
            // Checked again because the command can be executed without its CanExecute being
            // consulted.
            if (!CanRefundDeposit()) { return; }

            // The refund command can open Apply instead. Deposits that are apply-eligible or
            // marked for manual application go to Apply; all others go to Refund.
            if (this.ViewModel.IsApplyEligible || this.ViewModel.Deposit.IsManualApplication)
            {
                this.Action = DepositMasterAction.Apply;
            }
            else
            {
                this.Action = DepositMasterAction.Refund;
            }
        }

        #endregion Refund

        #region Adjust

        private bool CanAdjustDeposit()
        {
            // Needs a posted deposit with a positive sum of amount and payment. Example: amount
            // 100 and payment -100 give 0, so the command is disabled. The payment and void
            // commands use the same test.
            return this.ViewModel.IsPosted && (this.ViewModel.DepositAmount + this.ViewModel.DepositPayment) > 0;
        }
        private void DoAdjustDeposit()
        {
            this.Action = DepositMasterAction.Adjust;
        }

        #endregion Adjust

        #region Payment
        
        private bool CanMakePayment()
        {
            return this.ViewModel.IsPosted && (this.ViewModel.DepositAmount + this.ViewModel.DepositPayment) > 0;
        }
        private void DoMakePayment()
        {
            // Opens the separate payment dialog for the account's customer and location. The
            // dialog's action is not changed.
            NewPaymentController.ShowDialog(this.View.Presenter as IWin32Window, this.Account.CustomerID, this.Account.LocationID);
        }

        #endregion Payment

        #region History

        private bool CanViewHistory()
        {
            return this.ViewModel.IsPosted;
        }
        private void DoViewHistory()
        {
            // Builds the history report for this deposit's DepositMasterID and opens it in
            // preview. The report form is disposed when the preview returns.
            using (NordabexReportBaseForm reportForm = new NordabexReportBaseForm(true))
            {
                CrystalDecisions.CrystalReports.Engine.ReportDocument rep = Utilities.GetReportDocument(96, NORDABEXInit.CompanyID, 3);
                System.Data.DataSet dsReportData = RemoteObjects.Invoke<IReport, System.Data.DataSet>(
                    (objReport => { return objReport.GetReportDataForDepositHistory(96, NORDABEXInit.CompanyID, Utilities.ReportQueryID, 0, 0, this.ViewModel.DepositMasterID); }));

                System.Data.DataSet dsAuth = new System.Data.DataSet();
                // An empty DataSet is passed as the fourth argument.
                reportForm.GenerateReport(ControlEnumerations.ReportAction.Preview, (System.Data.DataSet)dsReportData, rep, dsAuth);
            }
        }

        #endregion History

        #region Void

        private bool CanVoidDeposit()
        {
            return this.ViewModel.IsPosted && (this.ViewModel.DepositAmount + this.ViewModel.DepositPayment) > 0;
        }
        private void DoVoidDeposit()
        {
            this.Action = DepositMasterAction.Void;
        }

        #endregion Void

        #endregion Actions

        #region Account transfer

        private void DoSearchCustomer()
        {
            if (this.IsSearching) { return; } //disable search button, when searching. (better visual feedback)

            // Runs the search immediately. Only typing in AccountNo goes through the delay.
            this.SearchCustomer();
        }
        private void DoSearchLocation()
        {
            if (this.IsSearching) { return; } //disable search button, when searching. (better visual feedback)

            this.SearchLocation();
        }

        /// <summary>
        /// Applies a customer/location search result as the transfer target. A result that points
        /// back at the same location, customer or account is refused with a message and the
        /// matching number is cleared. A null result clears both numbers and the target.
        /// </summary>
        private void SearchAccount<T>(Func<T> search)
            where T : CustomerLocationResult
        {
            T result = search();
            if (result != null)
            {
                // Location deposits cannot move to the same location, whatever the customer.
                if (this.IsLocationDeposit && result.LocationID == this.ViewModel.Model.LocationID)
                {
                    this.MessageService.ShowInformation("Cannot transfer deposit to the same location.");
                    // Cleared through the field, not the property, so clearing does not start
                    // another delayed search.
                    _locationNo = string.Empty;
                    this.OnPropertyChanged(() => LocationNo);
                    return;
                }
                if (this.IsCustomerDeposit && result.CustomerID == this.ViewModel.Model.CustomerID)
                {
                    this.MessageService.ShowInformation("Cannot transfer deposit to the same customer.");
                    _accountNo = string.Empty;
                    this.OnPropertyChanged(() => AccountNo);
                    return;
                }
                // Even when neither deposit-kind rule applies, a match on both customer and
                // location is refused.
                if (result.CustomerID == this.ViewModel.Model.CustomerID && result.LocationID == this.ViewModel.Model.LocationID)
                {
                    this.MessageService.ShowInformation("Cannot transfer deposit to the same account.");
                    _accountNo = string.Empty;
                    _locationNo = string.Empty;
                    this.OnPropertyChanged(() => AccountNo);
                    this.OnPropertyChanged(() => LocationNo);
                    return;
                }

                // Result numbers are written to the fields, so showing them does not start a new
                // search through the setters.
                if (_accountNo != result.AccountNo)
                {
                    _accountNo = result.AccountNo;
                    this.OnPropertyChanged(() => AccountNo);
                }

                if (_locationNo != result.LocationNo)
                {
                    _locationNo = result.LocationNo;
                    this.OnPropertyChanged(() => LocationNo);
                }

                // These become the transfer destination sent by PersistCore.
                this.ViewModel.Limits.CustomerID = result.CustomerID;
                this.ViewModel.Limits.LocationID = result.LocationID;
            }
            else
            {
                if (_accountNo != string.Empty)
                {
                    _accountNo = string.Empty;
                    this.OnPropertyChanged(() => AccountNo);
                }
                if (_locationNo != string.Empty)
                {
                    _locationNo = string.Empty;
                    this.OnPropertyChanged(() => LocationNo);
                }

                // A search with no result leaves no destination, and IsValidTransfer then fails on
                // the empty numbers.
                this.ViewModel.Limits.CustomerID = null;
                this.ViewModel.Limits.LocationID = null;
            }
        }
        /// <summary>
        /// Each typed change schedules a search about half a second later. Every change starts its
        /// own worker, so several quick edits each run a search when their delay ends.
        /// </summary>
        public string AccountNo
        {
            get { return _accountNo; }
            set
            {
                if (_accountNo != value)
                {
                    _accountNo = value;
                    this.OnPropertyChanged(() => AccountNo);
                    SearchAccountAsync(() => { SearchCustomer(); });
                }
            }
        }
        public string LocationNo
        {
            get { return _locationNo; }
            set
            {
                if (_locationNo != value)
                {
                    _locationNo = value;
                    this.OnPropertyChanged(() => LocationNo);
                    SearchAccountAsync(() => { SearchLocation(); });
                }
            }
        }

        /// <summary>
        /// The account number is the primary key, and the current location number is passed as the
        /// second criterion. The presenter is the search window's owner.
        /// </summary>
        private void SearchCustomer()
        {
            this.SearchAccount<CustomerLocationResult>(() =>
                {
                    return Utilities.SearchCustomerLocation(Shared.Models.Search.SearchType.Customer, _accountNo,
                        Shared.Models.Search.SearchType.Location, LocationNo,this.View.Presenter as IWin32Window);
                });
        }
        /// <summary>
        /// Mirror of SearchCustomer: the location number is the primary key and the account number
        /// is the secondary one.
        /// </summary>
        private void SearchLocation()
        {
            this.SearchAccount<CustomerLocationResult>(() =>
                {
                    return  Utilities.SearchCustomerLocation(Shared.Models.Search.SearchType.Location, _locationNo, Shared.Models.Search.SearchType.Customer, AccountNo,this.View.Presenter as IWin32Window);
                });
        }

        /// <summary>
        /// Sets IsSearching at once, so searching, saving and closing are blocked until the delayed
        /// action has run.
        /// </summary>
        private void SearchAccountAsync(Action a)
        {
            this.IsSearching = true;
            var bgw = new System.ComponentModel.BackgroundWorker(); //simple purpose, simple implementation :)

            bgw.DoWork += ((s, e) =>
            {
                System.Threading.Thread.Sleep(500); //replicates "input delay"
            });
            bgw.RunWorkerCompleted += ((s, e) =>
            {
                // RunWorkerCompleted is raised on the context that called RunWorkerAsync. When
                // that is the UI thread, the search and its dialogs run there.
                a();
                this.IsSearching = false;
            });
            bgw.RunWorkerAsync();
        }

        private bool IsSearching { get; set; }

        /// <summary>
        /// The dialog cannot close while a delayed search is pending.
        /// </summary>
        protected override bool CanUnload()
        {
            return !this.IsSearching && base.CanUnload();
        }
        /// <summary>
        /// Saving also requires a complete transfer target whenever the action is Transfer.
        /// </summary>
        protected override bool CanPersist()
        {
            return !this.IsSearching && IsValidTransfer && base.CanPersist();
        }

        /// <summary>
        /// Null-safe because bindings can read these before Initialize assigns a view model.
        /// </summary>
        public bool IsCustomerDeposit { get { return this.ViewModel != null && this.ViewModel.IsCustomerDeposit; } }
        public bool IsLocationDeposit { get { return this.ViewModel != null && this.ViewModel.IsLocationDeposit; } }
        /// <summary>
        /// For Transfer, an account number is required unless this is a location deposit, and a
        /// location number is required unless it is a customer deposit. If neither flag is set,
        /// both are required.
        /// </summary>
        private bool IsValidTransfer
        {
            get
            {
                if (this.Action == DepositMasterAction.Transfer)
                {
                    if (!IsLocationDeposit && string.IsNullOrEmpty(this.AccountNo)) { return false; }
                    if (!IsCustomerDeposit && string.IsNullOrEmpty(this.LocationNo)) { return false; }
                }
                return true;
            }
        }

        #endregion Account transfer
    }
}
