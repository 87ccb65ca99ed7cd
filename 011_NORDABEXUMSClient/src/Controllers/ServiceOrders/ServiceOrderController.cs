/*
 * Runs a modal window that adds, edits, completes or views one service order for a customer
 * location. A static entry point creates the window and controller and calls Initialize.
 * Initialize builds the view model in RefreshCore, loads the lookup lists in PopulatePrerequisite,
 * then binds the view to the controller. The controller and its ServiceOrderViewModel share the
 * current Mode, which decides the remote IWorkOrder call PersistCore makes and the window title.
 * Bound commands act on single task view models (tax, item lists, task completion) and open the
 * report, installation and meter-reading dialogs, while Account supplies the LocationID those
 * remote calls use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.Client.Forms.Inventory;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using CrystalDecisions.CrystalReports.Engine;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.ServiceOrders;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Views.ServiceOrders;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.Controllers.ServiceOrders
{
    /// <summary>
    /// The view's DataContext is the controller itself, so bindings reach both the lookup
    /// collections kept here and the order data through ViewModel.
    /// </summary>
    public class ServiceOrderController : UmsPersistController<ServiceOrderViewModel>
    {
        #region Private Members

        private ServiceViewModelCollection _services;
        private DelegateCommand _addTaskCommand;
        private DelegateCommand _deleteTaskCommand;
        private DelegateCommand _completeTaskCommand;
        private DelegateCommand _taxCommand;
        private DelegateCommand _listItemsCommand;
        private DelegateCommand _itemSelectedCommand;
        private DelegateCommand _completeCommand;
        private DelegateCommand _printPreviewReportCommand;
        private DelegateCommand _manageInstallationsCommand;
        private DelegateCommand _manageReadingsCommand;
        /// <summary>
        /// The constructor and RefreshCore write this field directly. Every other change goes
        /// through the Mode setter, which also updates ViewModel.Mode and the title.
        /// </summary>
        private ServiceOrderMode _mode;
        private ServiceOrderCategoryViewModelCollection _categories;
        private ServiceOrderCodeViewModelCollection _codes;
        private ServiceOrderWorkerViewModelCollection _workers;
        private ServiceOrderTemplateViewModelCollection _templates;

        private bool _isBusy;
        private bool _isAddingNewTask;
        /// <summary>
        /// Used only in Add mode, because the SelectedTemplateID setter ignores writes in any other
        /// mode.
        /// </summary>
        private int _selectedTemplateID;

        #endregion

        #region Public Properties

        public int? ServiceOrderID { get; set; }
        public CustomerLocationLookupViewModel AccountLookupViewModel { get; set; }
        /// <summary>
        /// Only the constructor and OnAccountChanged set this. PersistCore, DoListItems, tax
        /// calculation, template loading and the installation and reading dialogs all read
        /// Account.LocationID, so Account must be set before they run.
        /// </summary>
        private Account Account { get; set; }


        /// <summary>
        /// Like the other list properties below, this raises PropertyChanged only when a different
        /// collection instance is assigned. PopulatePrerequisite always assigns new instances, so
        /// each load notifies the bindings.
        /// </summary>
        public ServiceOrderTemplateViewModelCollection Templates
        {
            get { return _templates; }
            set
            {
                if (_templates != value)
                {
                    _templates = value;

                    OnPropertyChanged(() => Templates);
                }
            }
        }

        public ServiceOrderWorkerViewModelCollection Workers
        {
            get { return _workers; }
            set
            {
                if (_workers != value)
                {
                    _workers = value;

                    OnPropertyChanged(() => Workers);
                }
            }
        }

        public ServiceOrderCodeViewModelCollection Codes
        {
            get { return _codes; }
            set
            {
                if (_codes != value)
                {
                    _codes = value;

                    OnPropertyChanged(() => Codes);
                }
            }
        }

        public ServiceOrderCategoryViewModelCollection Categories
        {
            get { return _categories; }
            set
            {
                if (_categories != value)
                {
                    _categories = value;

                    OnPropertyChanged(() => Categories);
                }
            }
        }

        public ServiceViewModelCollection Services
        {
            get { return _services; }
            set
            {
                if (_services != value)
                {
                    _services = value;

                    OnPropertyChanged(() => Services);
                }
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    OnPropertyChanged(() => IsBusy);
                }
            }
        }

        /// <summary>
        /// True only while DoAddTask is running ViewModel.AddNewTask.
        /// </summary>
        public bool IsAddingNewTask
        {
            get { return _isAddingNewTask; }
            set
            {
                if (_isAddingNewTask != value)
                {
                    _isAddingNewTask = value;
                    OnPropertyChanged(() => IsAddingNewTask);
                }
            }
        }

        /// <summary>
        /// A new value raises the change notice and queues LoadServiceOrderFromTemplateCore. That
        /// call replaces the whole ViewModel, so selecting template 5 twice in a row loads it only
        /// once.
        /// </summary>
        public int SelectedTemplateID
        {
            get { return _selectedTemplateID; }
            set
            {
                // Outside Add mode, assignments are dropped without any notification, so the
                // stored template id stays unchanged.
                if (Mode != ServiceOrderMode.Add)
                    return;

                if (_selectedTemplateID != value)
                {
                    _selectedTemplateID = value;

                    OnPropertyChanged(() => SelectedTemplateID);

                    QueueWork(LoadServiceOrderFromTemplateCore);
                }
            }
        }
        #endregion

        #region Commands

        public DelegateCommand CalculateTaxCommand
        {
            get
            {
                // Each command is created on the first get and cached in its field. Later gets
                // return the same DelegateCommand, so bindings always use one instance.
                return _taxCommand ??
                       (_taxCommand = new DelegateCommand(
                           DoCalculateTax, CanCalculateTax));
            }
        }

        public DelegateCommand AddTaskCommand
        {
            get
            {
                return _addTaskCommand ??
                       (_addTaskCommand = new DelegateCommand(
                           DoAddTask, CanAddTask));
            }
        }

        public DelegateCommand DeleteTaskCommand
        {
            get
            {
                return _deleteTaskCommand ??
                       (_deleteTaskCommand = new DelegateCommand(
                           DoDeleteTask, CanDeleteTask));
            }
        }

        public DelegateCommand CompleteTaskCommand
        {
            get
            {
                return _completeTaskCommand ??
                       (_completeTaskCommand = new DelegateCommand(
                           DoCompleteTask, CanCompleteTask));
            }
        }

        public DelegateCommand ListItemsCommand
        {
            get
            {
                return _listItemsCommand ??
                       (_listItemsCommand = new DelegateCommand(
                           DoListItems, CanListItems));
            }
        }

        public DelegateCommand ItemSelectedCommand
        {
            get
            {
                return _itemSelectedCommand ??
                       (_itemSelectedCommand = new DelegateCommand(
                           DoOnItemSelected, CanSelecteItem));
            }
        }

        /// <summary>
        /// The parameter's ToString must parse as a bool. "True" switches the order to Complete and
        /// "False" returns it to Edit.
        /// </summary>
        public DelegateCommand CompleteCommand
        {
            get
            {
                return _completeCommand ??
                       (_completeCommand = new DelegateCommand(
                           DoCompleteServiceOrder, CanCompleteServiceOrder));
            }
        }

        /// <summary>
        /// The bound parameter must be a ReportAction value, which is passed straight to the report
        /// form.
        /// </summary>
        public DelegateCommand PrintPreviewReportCommand
        {
            get
            {
                return _printPreviewReportCommand ??
                       (_printPreviewReportCommand = new DelegateCommand(
                           DoPrintPreviewReport, CanPrintPreviewReport));
            }
        }

        public DelegateCommand ManageInstallationsCommand
        {
            get
            {
                return _manageInstallationsCommand ??
                       (_manageInstallationsCommand = new DelegateCommand(
                           DoManageInstallations, CanManageInstallations));
            }
        }

        public DelegateCommand ManageReadingsCommand
        {
            get
            {
                return _manageReadingsCommand ??
                       (_manageReadingsCommand = new DelegateCommand(
                           DoManageReadings, CanManageReadings));
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// The mode is stored in _mode, not through Mode, because the Mode setter writes
        /// ViewModel.Mode and the title before RefreshCore has built a ViewModel.
        /// </summary>
        public ServiceOrderController(IUmsView uView,
            IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int? serviceOrderID, 
            Account account, ServiceOrderMode mode) 
            : base(uView, uMsgSvc, uErrSvc)
        {
            _mode = mode;

            ServiceOrderID = serviceOrderID;

            AccountLookupViewModel = new CustomerLocationLookupViewModel
            {
                DoNoWarnOnEmptyAccountNo = true
            };

            Account = account;

            // Every selection the lookup reports is routed to OnAccountChanged. That method
            // ignores null selections and selections at the current location.
            AccountLookupViewModel.SelectedAccountChanged += (s, e) =>
            {
                OnAccountChanged(AccountLookupViewModel.SelectedAccount);
            };
        }
        #endregion

        #region Override Members

        /// <summary>
        /// Replaces Account only when there is none yet or the new one has a different LocationID,
        /// then reloads Services for that location. Example: picking another account that shares
        /// LocationID 42 with the current one changes neither Account nor Services.
        /// </summary>
        private void OnAccountChanged(Account account)
        {
            if (account == null)
                return;

            if (Account == null ||
                Account.LocationID != account.LocationID)
            {
                Account = account;

                if (ViewModel != null)
                {
                    AccountLookupViewModel.CanSearchByAccountNumber = ViewModel.IsOpen;
                    // Account was assigned a non-null value just above, so this always sets
                    // location search to false here.
                    AccountLookupViewModel.CanSearchByLocationNumber = ViewModel.IsOpen && Account == null;
                }

                // The list fetched here replaces the Services list that PopulatePrerequisite
                // loaded.
                TryExecute(() =>
                {
                    ModelCollection<Service> services = RemoteObjects.Invoke<IWorkOrder, ModelCollection<Service>>(proxy => 
                        proxy.ListLocationServices(Account.LocationID));

                    Services = new ServiceViewModelCollection(services);
                });
            }
        }

        /// <summary>
        /// Takes a copy of the order with its tasks, stamps it with the current customer, location
        /// and company, then sends it with the IWorkOrder call chosen by Mode. It returns whether
        /// that call completed.
        /// </summary>
        protected override bool PersistCore()
        {
            var serviceOrder = ViewModel.GetServiceOrderCopyWithTasks();

            // The comparison runs before the location is overwritten below. Example: an order
            // stored at location 10 whose lookup now points at location 12 is refused with an
            // error, and the method returns false.
            if (Mode != ServiceOrderMode.Add &&
                serviceOrder.LocationID != Account.LocationID)
            {
                MessageService.ShowError("Cannot change location on a service order");
                return false;
            }

            bool isPersistCompleted = false;

            // isPersistCompleted stays false unless TryExecute calls onPersistDone, so the result
            // reflects the remote call.
            Action onPersistDone = () => { isPersistCompleted = true; };
            Action onPersistFailed = () => { isPersistCompleted = false; };

            // A location-only account has no Customer, so the copy keeps its own CustomerID.
            if (Account.Customer != null)
                serviceOrder.CustomerID = Account.CustomerID;

            serviceOrder.Location.LocationID = Account.LocationID;

            serviceOrder.Company = new Company { CompanyID = NORDABEXInit.CompanyID };

            switch (Mode)
            {
                // View mode sends nothing and reports the save as successful.
                case ServiceOrderMode.View:
                    return true;
                case ServiceOrderMode.Add:
                    TryExecute(() =>
                    {
                        // The id returned by the create call is kept so the report and
                        // meter-reading commands can use it afterwards.
                        ServiceOrderID = RemoteObjects.Invoke<IWorkOrder, int>(proxy =>
                            proxy.CreateServiceOrder(serviceOrder, AccessManager.User));
                    }, onPersistFailed, onPersistDone);

                    // The switch to Edit happens only when the create call succeeded, so a
                    // failed create is retried as a create on the next save.
                    if (isPersistCompleted)
                        Mode = ServiceOrderMode.Edit;
                    break;

                case ServiceOrderMode.Edit:
                    TryExecute(() =>
                    {
                        RemoteObjects.Invoke<IWorkOrder>(proxy =>
                            proxy.EditServiceOrder(serviceOrder, AccessManager.User));
                    }, onPersistFailed, onPersistDone);
                    break;

                // Complete mode sends the same stamped copy through CompleteServiceOrder rather
                // than EditServiceOrder.
                case ServiceOrderMode.Complete:
                    TryExecute(() =>
                    {
                        RemoteObjects.Invoke<IWorkOrder>(proxy =>
                            proxy.CompleteServiceOrder(serviceOrder, AccessManager.User));
                    }, onPersistFailed, onPersistDone);
                    break;
            }

            return isPersistCompleted;
        }

        /// <summary>
        /// Add mode builds an empty order with one blank task. Any other mode fetches the order by
        /// ServiceOrderID, which must then have a value, because the IsOpen reads below need the
        /// view model built here.
        /// </summary>
        protected override bool RefreshCore()
        {
            ServiceOrderViewModel serviceOrderViewModel = null;

            if (Mode == ServiceOrderMode.Add)
            {
                ServiceOrder serviceOrder = new ServiceOrder
                {
                    Tasks = new ModelCollection<ServiceOrderTask> { new ServiceOrderTask() }
                };

                serviceOrderViewModel = new ServiceOrderViewModel(serviceOrder, Mode);

                // Fills the lookup with the account that AddNewServiceOrder passed in, if there
                // was one.
                if (Account != null)
                {
                    // A location-only account has no customer, so the account number is then
                    // left blank.
                    if (Account.Customer != null)
                        AccountLookupViewModel.DisplayAccountNumber = Account.Customer.AccountNo;
                    AccountLookupViewModel.LocationNumber = Account.Location.LocationNo;
                }
            }

            else if (ServiceOrderID.HasValue)
            {
                // Fetches the stored order by ServiceOrderID.
                var serviceOrder = RemoteObjects.Invoke<IWorkOrder, ServiceOrder>(proxy => proxy.FetchServiceOrder(ServiceOrderID.Value));

                if (serviceOrder != null)
                {
                    // Any status other than 1 forces View mode through _mode. The view model below
                    // is built in View mode, and PersistCore then saves nothing. Example: an order
                    // with status 2 opened through EditServiceOrder appears in View mode.
                    if (serviceOrder.ServiceOrderStatusID != 1)
                        _mode = ServiceOrderMode.View;

                    if (serviceOrder.Customer != null)
                    {
                        AccountLookupViewModel.DisplayAccountNumber = serviceOrder.Customer.AccountNo;
                    }
                    else
                    {
                        AccountLookupViewModel.LocationSearchType = AccountLookupType.AccountNumber;
                    }

                    AccountLookupViewModel.LocationNumber = serviceOrder.Location.LocationNo;
                }

                serviceOrderViewModel = new ServiceOrderViewModel(serviceOrder, Mode);
            }

            // Both searches are allowed only while the order is open. Location search also needs
            // no Account. Example: AddNewServiceOrder called with an account disables location
            // search.
            AccountLookupViewModel.CanSearchByAccountNumber = serviceOrderViewModel.IsOpen;
            AccountLookupViewModel.CanSearchByLocationNumber = serviceOrderViewModel.IsOpen && Account == null;

            ViewModel = serviceOrderViewModel;
            ValidationEnabled = false;

            return true;
        }

        /// <summary>
        /// The order of steps matters. Refresh must fix Mode and build ViewModel first. The lists
        /// load next, then the view is bound. The title is set once Mode is final, and the change
        /// state is cleared last, after every loading assignment.
        /// </summary>
        public override bool Initialize()
        {
            if (Refresh() == false)
                return false;

            PopulatePrerequisite();

            View.DataContext = this;

            SetTitle();
            ResetHasChanges();
            return true;
        }

        /// <summary>
        /// One remote call returns all five lookup lists. The location id is 0 when no Account is
        /// known yet.
        /// </summary>
        private void PopulatePrerequisite()
        {
            var locationID = (Account != null) ? Account.LocationID : 0;

            TryExecute(() =>
            {
                var workOrderPreRequisiteWrapper =
                    RemoteObjects.Invoke<IWorkOrder, ServiceOrderPreRequisiteWrapper>(proxy =>
                        proxy.PrePopulateServiceOrder(AccessManager.CompanyID, locationID));

                Services = new ServiceViewModelCollection(workOrderPreRequisiteWrapper.Services);

                Codes =
                    new ServiceOrderCodeViewModelCollection(
                        workOrderPreRequisiteWrapper.ServiceOrderCodes);

                Categories = new ServiceOrderCategoryViewModelCollection(workOrderPreRequisiteWrapper.Categories);

                Workers =
                    new ServiceOrderWorkerViewModelCollection(
                        workOrderPreRequisiteWrapper.Workers);

                Templates = new ServiceOrderTemplateViewModelCollection(workOrderPreRequisiteWrapper.Templates);
            });
        }

        /// <summary>
        /// The code, the service and the amount must all be positive. CalcuateTaxCore repeats this
        /// test when the queued work actually runs.
        /// </summary>
        private bool CanCalculateTax(object parameter)
        {
            var p = parameter as ServiceOrderTaskViewModel;

            return p != null && p.ServiceOrderCodeID > 0 && p.ServiceID > 0 && p.Amount > 0;
        }

        private void DoCalculateTax(object parameter)
        {
            // The task is handed to QueueWork, so the tax is computed later, not inside the
            // command call.
            QueueWork<ServiceOrderTaskViewModel>(CalcuateTaxCore, parameter as ServiceOrderTaskViewModel);
        }

        /// <summary>
        /// New tasks can be added only while the order is editable and not being completed.
        /// </summary>
        private bool CanAddTask()
        {
            return ViewModel.CanEdit && !ViewModel.IsCompleting;
        }

        /// <summary>
        /// The finally block clears IsAddingNewTask even when AddNewTask throws, so the flag is
        /// raised only for the duration of the call.
        /// </summary>
        private void DoAddTask()
        {
            try
            {
                IsAddingNewTask = true;
                ViewModel.AddNewTask();
            }
            finally
            {
                IsAddingNewTask = false;
            }
        }

        /// <summary>
        /// At least one task must always remain. Example: with 2 tasks one can be deleted, with 1
        /// the command is disabled. The task must also be open and not already completing.
        /// </summary>
        private bool CanDeleteTask(object parameter)
        {
            var param = parameter as ServiceOrderTaskViewModel;

            return param != null && ViewModel.Tasks.Count > 1 && param.IsOpen && !param.IsCompleting;
        }

        private void DoDeleteTask(object parameter)
        {
            // The test is repeated because Execute can be called without a prior CanExecute check.
            if (CanDeleteTask(parameter))
            {
                ViewModel.DeleteTask(parameter as ServiceOrderTaskViewModel);
            }
        }

        private bool CanCompleteTask(object parameter)
        {
            var p = parameter as ServiceOrderTaskViewModel;

            // Only tasks with a positive ServiceOrderTaskID that are open and not already
            // completing qualify.
            return p != null && p.ServiceOrderTaskID > 0 && p.IsOpen && !p.IsCompleting;
        }

        private void DoCompleteTask(object parameter)
        {
            // This only flags the task view model as completing. Nothing is sent until the order
            // is saved through PersistCore.
            if (CanCompleteTask(parameter))
            {
                (parameter as ServiceOrderTaskViewModel).IsCompleting = true;
            }
        }

        private bool CanListItems(object parameter)
        {
            var p = parameter as ServiceOrderTaskViewModel;
            return p != null && p.ServiceID > 0;
        }

        private void DoListItems(object parameter)
        {
            var p = parameter as ServiceOrderTaskViewModel;

            // The fetched items are added to this task through AddItems. The query uses the
            // current location, the task's service, and the task id passed through NullIf(0).
            if (p != null && p.ServiceID > 0)
            {
                TryExecute(() =>
                {
                    p.AddItems(RemoteObjects.Invoke<IWorkOrder, ModelCollection<ServiceOrderTaskInventoryItem>>(
                        proxy => proxy.ListServiceOrderTaskInventoryItem(Account.LocationID, p.ServiceID, p.ServiceOrderTaskID.NullIf(0))));
                });
            }
        }

        private void DoOnItemSelected(object parameter)
        {
            var p = parameter as ServiceOrderTaskViewModel;

            // Non-task parameters and orders that cannot be edited are ignored.
            if (p == null || !ViewModel.CanEdit)
                return;

            p.OnItemSelected();
        }

        private bool CanSelecteItem(object parameter)
        {
            return (parameter is ServiceOrderTaskViewModel) && ViewModel.CanEdit;
        }

        private void DoCompleteServiceOrder(object parameter)
        {
            if(!CanCompleteServiceOrder(parameter))
                return;

            var result = true;

            // bool.TryParse accepts "true" or "false" in any letter case. Any other text leaves
            // Mode unchanged.
            if (bool.TryParse(parameter.ToString(), out result))
            {
                Mode = result ? ServiceOrderMode.Complete : ServiceOrderMode.Edit;
            }
        }

        /// <summary>
        /// Both directions are blocked while there are unsaved changes. Example: "True" is enabled
        /// only when IsCompleteAvailable is set and nothing is unsaved; "False" is enabled only
        /// while ViewModel.IsCompleting is set. Null, non-bool text or a missing ViewModel disable
        /// the command.
        /// </summary>
        private bool CanCompleteServiceOrder(object parameter)
        {
            if (parameter == null)
                return false;

            var result = true;

            if (bool.TryParse(parameter.ToString(), out result))
            {
                if (ViewModel != null)
                {
                    if (result == true)
                    {
                        return ViewModel.IsCompleteAvailable && !this.HasChanges;

                    }
                    return ViewModel.IsCompleting && !this.HasChanges;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// The check runs inside TryExecute. When it passes, ServiceOrderID.Value is read, so
        /// ServiceOrderID must have a value whenever the view model is in edit mode.
        /// </summary>
        private void DoPrintPreviewReport(object parameter)
        {
            IsBusy = true;

            TryExecute(() =>
            {
                if (CanPrintPreviewReport(parameter))
                    GenerateServiceOrderReport(ServiceOrderID.Value, (ReportAction)parameter, this.Owner);
            });

            IsBusy = false;
        }

        private bool CanPrintPreviewReport(object parameter)
        {
            return parameter != null &&
                parameter is ReportAction &&
                ViewModel.IsInEditMode;
        }

        private void DoManageInstallations(object parameter)
        {
            IsBusy = true;

            if (CanManageInstallations(parameter))
            {
                ManageInstallations(Owner, this.Account.LocationID);
            }

            IsBusy = false;
        }

        /// <summary>
        /// Enabled only while the order is being completed and at least one task with devices has a
        /// selected item.
        /// </summary>
        private bool CanManageInstallations(object parameter)
        {
            if (this.ViewModel.IsCompleting)
            {
                return this.ViewModel.Tasks.Any(p => p.HasDevices && p.Items.Any(q => q.IsSelected));
            }
            return false;
        }

        private void DoManageReadings(object parameter)
        {
            IsBusy = true;

            if (CanManageReadings(parameter))
            {
                ManageReadings(Owner, Account.LocationID, ServiceOrderID.Value);
            }

            IsBusy = false;
        }

        /// <summary>
        /// Stricter than installations: the selected item must also be metered. Example: a device
        /// task whose only selected item is not metered enables installations but not readings.
        /// </summary>
        private bool CanManageReadings(object parameter)
        {
            if (this.ViewModel.IsCompleting)
            {
                return this.ViewModel.Tasks.Any(p => p.HasDevices &&
                     p.Items.Any(q => q.IsSelected && q.IsMetered));
            }
            return false;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// IsCalculatingTax brackets the remote call. TaxAmount is set from
        /// CalculateServiceOrderTax using the task's code, service and amount plus the account's
        /// customer and location.
        /// </summary>
        private void CalcuateTaxCore(ServiceOrderTaskViewModel p)
        {
            var task = p;

            if (task != null && task.ServiceOrderCodeID > 0 && task.ServiceID > 0 && task.Amount > 0)
            {
                task.IsCalculatingTax = true;

                TryExecute(() =>
                {
                    task.TaxAmount = RemoteObjects.Invoke<IWorkOrder, decimal>(proxy =>
                        proxy.CalculateServiceOrderTax(
                            task.ServiceOrderCodeID,
                            Account.CustomerID,
                            Account.LocationID,
                            task.ServiceID,
                            task.Amount));
                });

                task.IsCalculatingTax = false;
            }
        }

        /// <summary>
        /// Builds a new order from the selected template at the current location and swaps it in as
        /// the whole ViewModel, in the current mode. Tasks entered before the swap are not carried
        /// over.
        /// </summary>
        private void LoadServiceOrderFromTemplateCore()
        {
            IsBusy = true;

            TryExecute(() =>
            {
                var serviceOrder = RemoteObjects.Invoke<IWorkOrder, ServiceOrder>(proxy =>
                    proxy.FetchServiceOrderFromTemplate(Account.LocationID, SelectedTemplateID));

                ViewModel = new ServiceOrderViewModel(serviceOrder, Mode);
            });

            IsBusy = false;
        }
        #endregion

        #region Public Methods
        public override bool HasChanges
        {
            get
            {
                return base.HasChanges;
            }
        }

        /// <summary>
        /// On a real change, the setter pushes the new mode into ViewModel.Mode, raises
        /// PropertyChanged and retitles the window. ViewModel must already exist.
        /// </summary>
        public ServiceOrderMode Mode
        {
            get { return _mode; }
            set
            {
                if (_mode != value)
                {
                    _mode = value;

                    ViewModel.Mode = value;

                    OnPropertyChanged(() => Mode);
                    
                    SetTitle();
                }
            }
        }

        /// <summary>
        /// Does nothing until the view has a presenter. Each mode has its own resource key, and
        /// View or any unlisted value uses the View title.
        /// </summary>
        private void SetTitle()
        {
            if (View == null || View.Presenter == null)
                return;

            var title = string.Empty;

            switch (this.Mode)
            {
                case ServiceOrderMode.Add:
                    title = ResourceHolder.GetString("ServiceOrderMode.Add");
                    break;
                case ServiceOrderMode.Complete:
                    title = ResourceHolder.GetString("ServiceOrderMode.Complete");
                    break;
                case ServiceOrderMode.Edit:
                    title = ResourceHolder.GetString("ServiceOrderMode.Edit");
                    break;
                case ServiceOrderMode.View:
                default:
                    title = ResourceHolder.GetString("ServiceOrderMode.View");
                    break;
            }

            View.Presenter.Text = title;
        }

        /// <summary>
        /// Builds a DataSet with two tables: tblCompany holds the company id and tblWorkOrder holds
        /// the order id. GetReportData receives this DataSet as XML. Ids of zero or less return
        /// early, and no report is shown when no ReportDocument is found.
        /// </summary>
        public static void GenerateServiceOrderReport(int serviceOrderID, ReportAction action, IWin32Window owner)
        {
            if (serviceOrderID <= 0)
                return;

            DataSet ds = new DataSet();

            DataTable tblWorkOrder = new DataTable("tblWorkOrder");

            tblWorkOrder.Columns.Add("WorkOrderID", System.Type.GetType("System.Int32"));

            DataTable tblCompanyInfo = new DataTable("tblCompany");
            tblCompanyInfo.Columns.Add("CompanyID", System.Type.GetType("System.Int32"));

            DataRow workRow;

            workRow = tblCompanyInfo.NewRow();
            workRow[0] = AccessManager.CompanyID;

            tblCompanyInfo.Rows.Add(workRow);
            ds.Tables.Add(tblCompanyInfo);

            // The form is shown modally over owner and is disposed when the using block ends.
            using (NordabexReportBaseForm reportForm = new NordabexReportBaseForm())
            {
                reportForm.PreviewOwnerForm = owner;
                reportForm.ShowModal = true;
                reportForm.Text = "Work Order";

                DataTable reportDT = RemoteObjects.Invoke<IReport, DataTable>(proxy =>
                    proxy.GetReportListDetail(7));

                int reportQueryID = 0;

                if (reportDT.Rows.Count > 0)
                {
                    reportQueryID = (int)reportDT.Rows[0]["ReportQueryID"];
                }

                workRow = tblWorkOrder.NewRow();
                workRow[0] = serviceOrderID;

                tblWorkOrder.Rows.Add(workRow);
                ds.Tables.Add(tblWorkOrder);

                ReportDocument rd = Utilities.GetReportDocument(7, 
                    AccessManager.CompanyID, 0);

                if (rd != null)
                {
                    reportForm.GenerateReport(action,
                        RemoteObjects.Invoke<IReport, DataSet>(proxy =>
                            proxy.GetReportData(7,
                                AccessManager.CompanyID, ds.GetXml(), Utilities.ReportQueryID)), rd, ds);
                }

                reportForm.ExternalCall = false;
            }
        }

        /// <summary>
        /// The optional account pre-fills the lookup in RefreshCore and disables location search.
        /// </summary>
        public static bool AddNewServiceOrder(IWin32Window owner, Account account = null)
        {
            bool result = ShowServiceOrderView(owner, null, account, ServiceOrderMode.Add);

            return result;
        }

        /// <summary>
        /// Edit and Complete pass no account, so Account stays null until the lookup reports a
        /// selection to OnAccountChanged.
        /// </summary>
        public static bool EditServiceOrder(IWin32Window owner, int serviceOrderID)
        {
            return ShowServiceOrderView(owner, serviceOrderID, null, ServiceOrderMode.Edit);
        }

        public static bool CompleteServiceOrder(IWin32Window owner, int serviceOrderID)
        {
            return ShowServiceOrderView(owner, serviceOrderID, null, ServiceOrderMode.Complete);
        }

        /// <summary>
        /// The controller is built on the window's own view, with a message service tied to the
        /// window and an error service with no form. Initialize runs before ShowDialog, and a null
        /// dialog result is returned as false.
        /// </summary>
        private static bool ShowServiceOrderView(IWin32Window owner, int? serviceOrderID,
            Account account, ServiceOrderMode mode)
        {
            var window = new ServiceOrderWindow();

            var controller = new ServiceOrderController(window.View,
                 new UmsMessageService(window), new UmsErrorService((Form)null),
                 serviceOrderID, account, mode);

            window.OwnerForm = owner;

            controller.Initialize();

            return window.ShowDialog().GetValueOrDefault();
        }

        /// <summary>
        /// Hosts the installations view with a controller for the location. The controller's
        /// RequestClose closes the host, and the host is shown modally through the main MDI form.
        /// Always returns true.
        /// </summary>
        private static bool ManageInstallations(IWin32Window owner, int locationID)
        {
            var nordabexMDI = AccessManager.CUSIMDI;

            using(var host = new ManageInstallationsHost())
            {
                var view = host.ElementHost.Child as Views.Inventory.ManageInstallations.ManageInstallationsMasterView;

                var controller = new ManageInstallationsMasterController(locationID, owner, host);

                view.OwnerForm = owner;

                view.DataContext = controller;

                controller.RequestClose += (_, __) => { host.Close(); };

                nordabexMDI.ShowForm(host, ShowWindowStyle.Modal);
            }

            return true;
        }

        /// <summary>
        /// Passes the location to the readings form as XML built from a one-row tblLocation table,
        /// assigned to both limit properties. The dialog opens only when PopulateGrid(true) returns
        /// true. Always returns true.
        /// </summary>
        private static bool ManageReadings(IWin32Window owner, int locationID, int serviceOrderID)
        {
            using (var form = new EnterMeterReadings())
            {
                form.FormParent = owner as NordabexBaseForm;
                var limitOptions = new DataSet();
                var tblLocation = new DataTable("tblLocation");

                tblLocation.Columns.Add(new DataColumn("LocationID", System.Type.GetType("System.Int32")));

                var workRow = tblLocation.NewRow();
                workRow["LocationID"] = locationID;

                tblLocation.Rows.Add(workRow);
                limitOptions.Tables.Add(tblLocation);

                form.LimitOptionsForExceptions = limitOptions.GetXml();
                form.LimitOptions = form.LimitOptionsForExceptions;

                form.FormID = 3;
                form.LocationID = locationID;
                form.WorkOrderDetailID = serviceOrderID;
                form.IsThroughWorkOrder = true;

                if (form.PopulateGrid(true))
                {
                    form.ShowDialog(owner);
                }
            }
            return true;
        }
        #endregion
    }
}
