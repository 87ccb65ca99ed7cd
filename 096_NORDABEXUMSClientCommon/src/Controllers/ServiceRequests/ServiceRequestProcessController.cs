/*
 * Drives a screen for reviewing service requests: the user lists them, approves or rejects them
 * one at a time or in bulk, edits and saves single rows, and sends approved rows on for
 * processing. Initialize loads the status, type and date-filter lookups through ICompany before it
 * creates the view model and binds the view to this controller. Listing, bulk status changes and
 * processing run through StartProcess, and each first stores its kind in ViewModel.ProcessAction,
 * because OnProcessCompleted switches on that value to decide how to handle the result. Single
 * approve, reject and save call ICompany directly, then copy back the returned RowVersion and
 * clear the row's change flag. Show opens the screen as an MDI child, using a helper that builds
 * the presenter and controller and throws the presenter away if Initialize fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Forms.Company;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.ViewModels.ServiceRequests;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels;
using System.Collections.ObjectModel;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Client.Services;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Shared.Models.ServiceRequests;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Common.Controllers.ServiceRequests
{
    public class ServiceRequestProcessController : UmsProcessController<ServiceRequestProcessViewModel, IProcess>
    {
        /// <summary>
        /// Lookup lists filled once in Initialize; UpdateStatus and UpdateStatuses look up status
        /// models in _requestStatuses by ID, so they depend on Initialize having run.
        /// </summary>
        private ObservableCollection<ServiceRequestTypeViewModel> _requestTypes;
        private ObservableCollection<ServiceRequestStatusViewModel> _requestStatuses;
        private ObservableCollection<ServiceRequestDateFilterViewModel> _filterDateTypes;

        private ICommand _searchCommand;
        private ICommand _approveCommand;
        private ICommand _rejectCommand;
        private ICommand _approveAllCommand;
        private ICommand _rejectAllCommand;
        private ICommand _searchLocationCommand;
        private ICommand _saveCommand;
        private ICommand _processServiceRequestsCommand;

        // allow access to some of CompanyOptions properties 
        public bool IsAutoGenerateAccountNo => CompanyOptions.Instance.AutoGenerateAccountNo;
        /// <summary>
        /// Read from the CompanyOptions singleton on every access, so a change to the options shows
        /// up without reloading the controller.
        /// </summary>
        public int AccountNoLength => CompanyOptions.Instance.AccountNoLength;

        public ServiceRequestProcessController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
            // Every command gets its execute handler paired with a can-execute predicate; the
            // predicates read IsProcessing and row state, so buttons disable themselves while a
            // background process runs.
            _searchCommand = new DelegateCommand(DoSearch, CanDoSearch);
            _approveCommand = new DelegateCommand(DoApprove, CanDoApprove);
            _rejectCommand = new DelegateCommand(DoReject, CanDoReject);
            _approveAllCommand = new DelegateCommand(DoApproveAll, CanDoApproveAll);
            _rejectAllCommand = new DelegateCommand(DoRejectAll, CanDoRejectAll);
            _searchLocationCommand = new DelegateCommand(DoSearchLocation, CanDoSearchLocation);
            _saveCommand = new DelegateCommand(DoSave, CanDoSave);
            // Unlike the other commands, this one is built from handlers that take no parameter.
            _processServiceRequestsCommand = new DelegateCommand(ProcessServiceRequests, CanProcessServiceRequests);
        }

        /// <summary>
        /// This setter and the ones below raise PropertyChanged only when the reference differs;
        /// changing items inside the same collection raises nothing here.
        /// </summary>
        public ObservableCollection<ServiceRequestTypeViewModel> RequestTypes
        {
            get { return _requestTypes; }
            set
            {
                if (_requestTypes != value)
                {
                    _requestTypes = value;
                    OnPropertyChanged(nameof(RequestTypes));
                }
            }
        }

        public ObservableCollection<ServiceRequestDateFilterViewModel> FilterDateTypes
        {
            get { return _filterDateTypes; }
            set
            {
                if (_filterDateTypes != value)
                {
                    _filterDateTypes = value;
                    OnPropertyChanged(nameof(FilterDateTypes));
                }
            }
        }

        public ObservableCollection<ServiceRequestStatusViewModel> RequestStatuses
        {
            get { return _requestStatuses; }
            set
            {
                if (_requestStatuses != value)
                {
                    _requestStatuses = value;
                    OnPropertyChanged(nameof(RequestStatuses));
                }
            }
        }

        public ICommand SearchCommand
        {
            get { return _searchCommand; }
            set
            {
                if (_searchCommand != value)
                {
                    _searchCommand = value;
                    OnPropertyChanged(nameof(SearchCommand));
                }
            }
        }

        public ICommand RejectCommand
        {
            get { return _rejectCommand; }
            set
            {
                if (_rejectCommand != value)
                {
                    _rejectCommand = value;
                    OnPropertyChanged(nameof(RejectCommand));
                }
            }
        }

        public ICommand ApproveCommand
        {
            get { return _approveCommand; }
            set
            {
                if (_approveCommand != value)
                {
                    _approveCommand = value;
                    OnPropertyChanged(nameof(ApproveCommand));
                }
            }
        }

        public ICommand ApproveAllCommand
        {
            get { return _approveAllCommand; }
            set
            {
                if (_approveAllCommand != value)
                {
                    _approveAllCommand = value;
                    OnPropertyChanged(nameof(ApproveAllCommand));
                }
            }
        }

        public ICommand RejectAllCommand
        {
            get { return _rejectAllCommand; }
            set
            {
                if (_rejectAllCommand != value)
                {
                    _rejectAllCommand = value;
                    OnPropertyChanged(nameof(RejectAllCommand));
                }
            }
        }

        public ICommand SearchLocationCommand
        {
            get { return _searchLocationCommand; }
            set
            {
                if (_searchLocationCommand != value)
                {
                    _searchLocationCommand = value;
                    OnPropertyChanged(nameof(SearchLocationCommand));
                }
            }
        }

        public ICommand SaveCommand
        {
            get { return _saveCommand; }
            set
            {
                if (_saveCommand != value)
                {
                    _saveCommand = value;
                    OnPropertyChanged(nameof(SaveCommand));
                }
            }
        }

        /// <summary>
        /// Read-only, unlike the other command properties, so the view cannot replace this command.
        /// </summary>
        public ICommand ProcessServiceRequestsCommand => _processServiceRequestsCommand;

        private bool CanDoSearch(object commandParameter) => !IsProcessing && ViewModel.IsValid;

        private void DoSearch(object commandParameter)
        {
            SearchCore();
        }

        private void SearchCore()
        {
            // ProcessAction must be set before StartProcess so that OnProcessCompleted sends the
            // result to SearchComplete; ViewModel.Model carries the filter values to the service.
            ViewModel.ProcessAction = ServiceRequestProcessParameter.ServiceRequestProcessAction.ListServiceRequests;
            StartProcess(() =>
                TryExecute(() => WcfFactoryController.Invoke<IProcess, Guid>(p => p.ListServiceRequests(ViewModel.Model))));
        }

        /// <summary>
        /// A row with unsaved edits cannot be approved, because UpdateStatus sends the whole model
        /// and then resets HasChanges, which would mark those edits as saved.
        /// </summary>
        private bool CanDoApprove(object commandParameter) => !IsProcessing &&
            commandParameter is ServiceRequestViewModel item && item.CanApprove && !item.HasChanges;

        private void DoApprove(object commandParameter)
        {
            UpdateStatus(commandParameter as ServiceRequestViewModel, ServiceRequestStatus.RequestStatus.Approved);
        }

        /// <summary>
        /// Enabled when at least one loaded row can be approved; a null ViewModel or
        /// ServiceRequests list makes the null-propagated result null, and GetValueOrDefault turns
        /// that into false.
        /// </summary>
        private bool CanDoApproveAll(object commandParameter) => !IsProcessing &&
            (ViewModel?.ServiceRequests?.Any(c => c.CanApprove)).GetValueOrDefault();

        private void DoApproveAll(object commandParameter)
        {
            UpdateStatuses(ServiceRequestStatus.RequestStatus.Approved);
        }

        private bool CanDoRejectAll(object commandParameter) => !IsProcessing &&
            (ViewModel?.ServiceRequests?.Any(c => c.CanReject)).GetValueOrDefault();
                
        private void DoRejectAll(object commandParameter)
        {
            UpdateStatuses(ServiceRequestStatus.RequestStatus.Rejected);
        }

        /// <summary>
        /// Runs at once on the UI path, not through StartProcess, so OnProcessCompleted is not
        /// involved. Single throws unless exactly one loaded status has the ID, which is why the
        /// lookups must be loaded first. The local status is set before the service call. After a
        /// successful call the returned RowVersion is stored so the next save or status change for
        /// this row carries the current version.
        /// </summary>
        private void UpdateStatus(ServiceRequestViewModel item, ServiceRequestStatus.RequestStatus status)        
        {
            if (item != null)
            {
                item.Model.RequestStatus = RequestStatuses.Select(p => p.Model).Single(p => p.ServiceRequestStatusID == (int)status);

                // The row's status view model is replaced, not edited, so bindings on
                // RequestStatus pick up the new status.
                item.RequestStatus = new ServiceRequestStatusViewModel(item.Model.RequestStatus);

                TryExecute(() =>
                {
                    var request = WcfFactoryController.Invoke<ICompany, ServiceRequest>(c => c.UpdateServiceRequestStatus(item.Model, AccessManager.User));
                    item.Model.RowVersion = request.RowVersion;
                    item.ResetHasChanges();
                });
            }
        }

        private void UpdateStatuses(ServiceRequestStatus.RequestStatus status)
        {
            // This action makes OnProcessCompleted call ServiceRequestProcessComplete, which may
            // report errors and then re-runs the search.
            ViewModel.ProcessAction = ServiceRequestProcessParameter.ServiceRequestProcessAction.UpdateServiceRequestStatuses;

            var newStatus = RequestStatuses.Select(p => p.Model).Single(p => p.ServiceRequestStatusID == (int)status);

            // Rows are chosen only by whether their status differs from the target, not by
            // CanApprove or CanReject. For example, with two rows already Approved and one that is
            // not, ApproveAll sends just the one. The Do step writes newStatus into each selected
            // model in place before the collection is sent.
            var items = ViewModel.ServiceRequests.Where(p => p.RequestStatus.ServiceRequestStatusID != (int)status).Select(p => p.Model).Do(p => { p.RequestStatus = newStatus; return p; }).ToModelCollection();

            StartProcess(() =>
                TryExecute(() => WcfFactoryController.Invoke<IProcess, Guid>(p => p.UpdateServiceRequestStatuses(items,AccessManager.User))));
        }

        private bool CanDoReject(object commandParameter) => !IsProcessing &&
             commandParameter is ServiceRequestViewModel item && item.CanReject && !item.HasChanges;

        private void DoReject(object commandParameter)
        {
            UpdateStatus(commandParameter as ServiceRequestViewModel,ServiceRequestStatus.RequestStatus.Rejected);
        }

        /// <summary>
        /// Always enabled, even while a process is running.
        /// </summary>
        private bool CanDoSearchLocation(object commandParameter) => true;

        /// <summary>
        /// Opens the customer-location search with empty search text, owned by the presenter
        /// window. A null result, as on cancel, leaves the row unchanged. On a pick, only the
        /// location ID and number are copied into a new Location on the row's customer request.
        /// </summary>
        private void DoSearchLocation(object commandParameter)
        {
            var item = commandParameter as ServiceRequestViewModel;
            var result = SearchUtils.SearchCustomerLocation(SearchType.ServiceAddressForCustomerRequest, string.Empty, View.Presenter as IWin32Window);

            if (result != null)
            {
                item.CustomerRequest.Location = new LocationViewModel(
                    new Shared.Models.Location()
                    {
                        LocationID = result.LocationID,
                        LocationNo = result.LocationNo
                    });
            }
        }

        /// <summary>
        /// Needs a valid row with unsaved changes; unlike the other row commands it does not check
        /// IsProcessing.
        /// </summary>
        private bool CanDoSave(object commandParameter)
        {
            var item = commandParameter as ServiceRequestViewModel;
            return item != null && item.HasChanges && item.IsValid;
        }

        /// <summary>
        /// After the save, both the request's RowVersion and, when the service returns one, the
        /// customer request's RowVersion are copied back. Resetting HasChanges then re-enables
        /// Approve and Reject for the row.
        /// </summary>
        private void DoSave(object commandParameter)
        {
            var item = commandParameter as ServiceRequestViewModel;
            TryExecute(() => {
                var request = WcfFactoryController.Invoke<ICompany, ServiceRequest>(c => c.SaveServiceRequest(item.Model,AccessManager.User));

                item.Model.RowVersion = request.RowVersion;
                if (request.CustomerRequest != null)
                {
                    item.Model.CustomerRequest.RowVersion = request.CustomerRequest.RowVersion;
                }
                item.ResetHasChanges();                
            });
        }

        /// <summary>
        /// Returns TryExecute's result, and CreateInstance uses it to decide whether to keep the
        /// form. The lookups are loaded before ViewModel is assigned. The Search status is filtered
        /// out, so it is never offered and UpdateStatus cannot resolve it. The DataContext is the
        /// controller itself, so bindings reach the view model through the ViewModel property and
        /// reach the commands directly.
        /// </summary>
        public override bool Initialize()
        {
            return TryExecute(() => {

                var model = new ServiceRequestProcessViewModel(new ServiceRequestProcessParameter
                {
                    CompanyID = AccessManager.CompanyID
                });
                
                RequestStatuses = WcfFactoryController.Invoke<ICompany, ModelCollection<ServiceRequestStatus>>(c => c.ListServiceRequestStatuses()).
                                Where(p=>p.ServiceRequestStatusID != (int)ServiceRequestStatus.RequestStatus.Search).Select(p => new ServiceRequestStatusViewModel(p)).ToObservableCollection();                
                RequestTypes = WcfFactoryController.Invoke<ICompany, ModelCollection<ServiceRequestType>>(c => c.ListServiceRequestType()).
                                Select(p => new ServiceRequestTypeViewModel(p)).ToObservableCollection();
                FilterDateTypes = WcfFactoryController.Invoke<ICompany, ModelCollection<ServiceRequestDateFilter>>(c => c.ListServiceDateFilters()).
                                Select(p => new ServiceRequestDateFilterViewModel(p)).ToObservableCollection();

                ViewModel = model;
                View.DataContext = this;
                View.Presenter.Text = ResourceHolder.GetString("ServiceRequestProcess");
                return true;
            });
        }

        /// <summary>
        /// Returns an empty Guid; the service calls that return process Guids are made in the
        /// delegates passed to StartProcess.
        /// </summary>
        protected override Guid OnProcessStart()
        {
            return Guid.Empty;
        }

        /// <summary>
        /// Dispatches on the ProcessAction stored before StartProcess; any other action value is
        /// ignored.
        /// </summary>
        protected override void OnProcessCompleted(ProcessStatus status)       
        {
            switch (ViewModel.ProcessAction)
            {
                case ServiceRequestProcessParameter.ServiceRequestProcessAction.ListServiceRequests:
                    {
                        // When the list call returns an error collection, the first error's
                        // message is shown. SearchComplete then finds no
                        // ModelCollection<ServiceRequest> in Result and sets ServiceRequests to
                        // null, which clears the grid.
                        var errors = status?.Result as ModelCollection<ServiceRequestProcessError>;
                        if (errors != null)
                        {
                            MessageBox.Show(errors.FirstOrDefault().ErrorMessage, ResourceHolder.GetString("mnuServiceRequestManagement"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        SearchComplete(status);
                        break;
                    }
                case ServiceRequestProcessParameter.ServiceRequestProcessAction.UpdateServiceRequestStatuses:
                case ServiceRequestProcessParameter.ServiceRequestProcessAction.ProcessServiceRequests:
                    {
                        ServiceRequestProcessComplete(status);
                        break;
                    }
            }
        }

        private void ServiceRequestProcessComplete(ProcessStatus status)
        {
            var errors = status?.Result as ModelCollection<ServiceRequestProcessError>;
            // The error report appears only when there is at least one error and the current
            // filter's request type is Customer. Each report row holds the customer's first and
            // last name, the first address line and the error text.
            if (errors?.Count > 0 && ViewModel.RequestTypeID == (int)ServiceRequestType.RequestType.Customer)
            {
                IEnumerable<ThreeStrings> data = errors.Select(p => new ThreeStrings(p.ServiceRequest.CustomerRequest.FirstName + " " + p.ServiceRequest.CustomerRequest.LastName, p.ServiceRequest.CustomerRequest.CustomerAdrs1, p.ErrorMessage));
                ReportingUtils.ShowGenericThreeColumnReport("Service Request Process Errors", "Customer", "Address", "Result", data, Owner);
            }
            // The list is always reloaded after a bulk update or a processing run, so rows show
            // the statuses and row versions stored by the server.
            SearchCore();
        }

        private void SearchComplete(ProcessStatus status)
        {
            // A null status, or a Result of any other type, gives a null ServiceRequests list
            // rather than an empty one.
            var result = status?.Result as ModelCollection<ServiceRequest>;
            ViewModel.ServiceRequests = result?.Select(p => new ServiceRequestViewModel(p)).ToObservableCollection();
        }

        /// <summary>
        /// Needs the base class's own processing check plus at least one approved request on the
        /// current list.
        /// </summary>
        private bool CanProcessServiceRequests() => base.CanProcess() && ViewModel.ApprovedServiceRequests.Any();

        private void ProcessServiceRequests()
        {
            ViewModel.ProcessAction = ServiceRequestProcessParameter.ServiceRequestProcessAction.ProcessServiceRequests;

            // Only the models of approved rows are sent, together with the current user.
            StartProcess(()=>
                TryExecute(() => WcfFactoryController.Invoke<IProcess, Guid>(process => process.ProcessServiceRequests(ViewModel.ApprovedServiceRequests.Select(p => p.Model).ToModelCollection(),AccessManager.User))));
        }

        public static void Show()
        {
            // Opens the form as an MDI child through the shared helper, tagged with the
            // ServiceRequestProcess activity.
            AccessManager.CUSIMDI.ShowFormEx<ServiceRequestProcessPresenter>(ServiceRequestProcessPresenterHelper.Instance, UMSActivity.ServiceRequestProcess, ShowWindowStyle.MDIChild);
        }

        private class ServiceRequestProcessPresenterHelper : IFormInstanceController<ServiceRequestProcessPresenter>
        {
            /// <summary>
            /// Created lazily on first access and then reused for every call to Show.
            /// </summary>
            public static ServiceRequestProcessPresenterHelper Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new ServiceRequestProcessPresenterHelper();
                    }
                    return _instance;
                }
            }

            private static ServiceRequestProcessPresenterHelper _instance;

            public string CustomName
            {
                get
                {
                    return ResourceHolder.GetString("ServiceRequestProcess");
                }
            }

            /// <summary>
            /// Wires a new controller to the presenter's view, with message and error services
            /// owned by that presenter. If Initialize fails, the presenter is disposed and null is
            /// returned, so no half-loaded form is shown.
            /// </summary>
            public ServiceRequestProcessPresenter CreateInstance()
            {
                var presenter = new ServiceRequestProcessPresenter();
                var controller = new ServiceRequestProcessController(presenter.View, new UmsMessageService(presenter), new UmsErrorService(presenter));
                if (controller.Initialize())
                {
                    return presenter;
                }

                presenter.Dispose();
                return null;
            }
        }
    }
}
