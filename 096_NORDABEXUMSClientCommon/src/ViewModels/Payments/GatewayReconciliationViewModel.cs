/*
 * Drives a reconciliation screen that lists a payment gateway's transactions for a date range,
 * totals them, and lets the user import, void, reverse or record an NSF for a chosen row. The
 * constructor loads the gateways the user may manage and the properties behind each one.
 * SelectedGateway and SelectedProperty then decide which relay credentials and report parameters
 * Search sends to the payment service. Search fills TranTypes and the filter-conditions grid; the
 * decline and card/eCheck commands then swap the grid's AdditionalFilter and recompute SaleAmount
 * and TranQuantity from the grid's full item list. gatewayVendor, set by each Search, steers every
 * filter, total and command rule, and every row action ends by calling Search again to refresh the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.ServiceModel;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditReversal;
using NORDABEX.UMS.Client.Common.Windows.Transactions;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.Windows;
using NORDABEX.UMS.Client.Common.Windows.Payments;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Payments;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using RestSharp;
using System.Net;
using GatewayVendor = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor;
using NORDABEX.UMS.Shared.Reports;
using GatewayTypes = NORDABEX.UMS.Shared.Models.GatewayType;
using UMSAccessRight = NORDABEX.UMS.FWK.UI.UMSActivity;
using Authorization = NORDABEX.UMS.Shared.Models.Payments.Authorization;
using PayDistribution = NORDABEX.UMS.Shared.Models.PayDistribution;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    using Company = NORDABEX.UMS.Shared.Models.Company;
    using Customer = NORDABEX.UMS.Shared.Models.Customer;
    using Location = NORDABEX.UMS.Shared.Models.Location;

    /// <summary>
    /// Derives from FormViewModelBase; OnPropertyChanged is overridden near the end so the import
    /// and void commands are re-queried when the selected row changes.
    /// </summary>
    public class GatewayReconciliationViewModel : FormViewModelBase
    {
        private readonly DelegateCommand _printCommand;
        private readonly DelegateCommand _settingsCommand;
        /// <summary>
        /// Grid model for the results. AllItems holds every row of the current search after
        /// tran-type narrowing, and every total is computed from it. DisplayItems is what the grid
        /// shows and what gets printed.
        /// </summary>
        private readonly Common.FilterConditions.BindingListFilterConditionsViewModel<GatewayTransaction> _displayItems;
        /// <summary>
        /// Rows returned by the latest search. GetTransactionsFromTranType replaces this with a
        /// sequence narrowed to the selected transaction types.
        /// </summary>
        IEnumerable<GatewayTransaction> gatewayTransactions;
        readonly DelegateCommand _requestFilterFocusCommand;
        readonly DelegateCommand _searchCommand;
        readonly DelegateCommand _selectAllTranTypesCommand;
        readonly DelegateCommand _deselectAllTranTypesCommand;
        private  decimal _saleAmount;
        private int _tranQuantity;
        readonly DelegateCommand<object> _importPaymentCommand;
        readonly DelegateCommand<object> _voidPaymentCommand;
        GatewayTransaction _selectedItem;
        /// <summary>
        /// Vendor of the gateway used by the most recent Search. It is assigned only inside Search,
        /// so it keeps its previous value when a search stops before reaching that point.
        /// </summary>
        GatewayVendor gatewayVendor;
        /// <summary>
        /// Serialises Search, so two refreshes cannot interleave the clearing and refilling of the
        /// grid.
        /// </summary>
        private readonly object _refreshLock = new object();
        /// <summary>
        /// Bound list of properties for the selected gateway. UpdateProperties refills this same
        /// instance rather than replacing it.
        /// </summary>
        ObservableCollection<Shared.Models.Property> _propertySource;
        Gateway _selectedGateway;
        Shared.Models.Property _selectedProperty;
        /// <summary>
        /// Maps each distinct gateway to the properties that use it, sorted by property name.
        /// LoadGateways builds it once, during construction.
        /// </summary>
        Dictionary<Gateway, List<Shared.Models.Property>> _gatewayProperties;
        /// <summary>
        /// Single payment object shared by every import. PopulatePayment overwrites its fields, and
        /// DoImportPaymentCommand then sends it to CreatePayment.
        /// </summary>
        private readonly Payment Payment = new Payment();
        private readonly DelegateCommand<object> _reversePaymentCommand;
        private readonly DelegateCommand<object> _nsfPaymentCommand;

        /// <summary>
        /// Caption for the message boxes raised by Search; the other handlers pass the same text as
        /// a literal.
        /// </summary>
        readonly string DialogTitle = "Gateway Reconciliation";
        DeepObservableCollection<TranTypeInfo> _tranTypes;
        bool _isAnyTranType;
        /// <summary>
        /// Default texts behind quantityLabel and amountLabel. Nothing in this class changes them
        /// after construction.
        /// </summary>
        private string _quantityLabel = "Transaction Quantity:";
        private string _amountLabel = "Transaction Amount:";


        public Dictionary<Gateway, List<Shared.Models.Property>> GatewayProperties => _gatewayProperties;
        public ObservableCollection<Shared.Models.Property> PropertySource => _propertySource;

        /// <summary>
        /// Backing value of the bound toggle. When it is false, the decline-hiding filters and the
        /// decline-free totals apply.
        /// </summary>
        private bool _showDeclines;
        readonly DelegateCommand _showDeclineCommand;
        readonly DelegateCommand _showSolteraCreditCardsCommand;
        readonly DelegateCommand _showSolteraEChecksCommand;
        /// <summary>
        /// Result strings the service treats as settled, fetched once in the constructor.
        /// TransactionIsSettled matches against them without regard to case.
        /// </summary>
        private ModelCollection<GatewaySettledStatus> _settledStatuses;

        //=======================================
        // Methods and Event Handlers
        //=======================================

        public GatewayReconciliationViewModel()
            : base()
        {

            _isAnyTranType = false;
            //Transaction search commands
            _printCommand = new DelegateCommand(DoPrintCommand, CanDoPrintCommand);
            _settingsCommand = new DelegateCommand(DoSettingsCommand, CanDoSettingsCommand);
            _searchCommand = new DelegateCommand(DoSearchCommand, CanDoSearchCommand);
            _requestFilterFocusCommand = new DelegateCommand(DoRequestFilterFocusCommand, CanDoRequestFilterFocusCommand);
            _showDeclineCommand = new DelegateCommand(DoShowDeclinesCommand, CanDoShowDeclinesCommand);
            _showSolteraCreditCardsCommand = new DelegateCommand(DoShowSolteraCreditCardsCommand, CanDoSolteraCreditCardsCommand);
            _showSolteraEChecksCommand = new DelegateCommand(DoShowSolteraEChecksCommand, CanDoSolteraEChecksCommand);

            //Search Conditions
            FromDate = DateTime.Today.AddDays(-1);
            // The default window runs from midnight yesterday to one second before midnight
            // tonight, that is yesterday 00:00:00 through today 23:59:59. A first search therefore
            // covers two whole days.
            ToDate = DateTime.Today.AddDays(1).AddSeconds(-1);

            // Gateways and properties are loaded before the grid and the import/void commands
            // exist. This works because the OnPropertyChanged override touches those commands only
            // for SelectedItem, and LoadGateways never sets SelectedItem.
            this.LoadGateways();

            //Working With Gateways on Tran
            _importPaymentCommand = new DelegateCommand<object>(DoImportPaymentCommand, this.CanDoImportPaymentCommand);
            _voidPaymentCommand = new DelegateCommand<object>(DoVoidPaymentCommand, this.CanDoVoidPaymentCommand);
            _reversePaymentCommand = new DelegateCommand<object>(DoReversePaymentCommand, this.CanDoReversePaymentCommand);
            _nsfPaymentCommand = new DelegateCommand<object>(DoNsfPaymentCommand, CanDoNsfPaymentCommand);

            //TranType Stuff
            _selectAllTranTypesCommand = new DelegateCommand(DoSelectAllTranTypesCommand);
            _deselectAllTranTypesCommand = new DelegateCommand(DoDeselectAllTranTypesCommand);

            //Populate Display Grid
            _displayItems = new Common.FilterConditions.BindingListFilterConditionsViewModel<GatewayTransaction>();
            // Each AddFilterField pairs a user-facing caption with the GatewayTransaction property
            // it filters on. Calls without an explicit compare type use that overload's default.
            _displayItems.AddFilterField("TransactionID", "TransactionID");
            _displayItems.AddFilterField("AuthCode", "AuthCode");
            _displayItems.AddFilterField("Name", "Name");
            _displayItems.AddFilterField("Last 4", "Last4", FieldPropertyCompareType.String, null);
            _displayItems.AddFilterField("Amount", "AuthorizedAmount", FieldPropertyCompareType.Numeric, null);
            _displayItems.AddFilterField("Trans Type", "TransactionType");
            _displayItems.AddFilterField("Transaction Date", "DateCreated", FieldPropertyCompareType.DateTime, null);
            _displayItems.AddFilterField("Gateway Batch ID", "GatewayBatchID", FieldPropertyCompareType.String, null);
            _displayItems.AddFilterField("Gateway Batch Date", "GatewayBatchDate", FieldPropertyCompareType.DateTime, null);

            // Fetched once per view model, so a change to the server's settled-status list is only
            // seen by a newly created screen.
            _settledStatuses = RemoteObjects.Invoke<IPayment, ModelCollection<GatewaySettledStatus>>(paymentsvc => paymentsvc.GetGatewaySettledStatuses());
        }

        /// <summary>
        /// Builds the gateway list and the gateway-to-property map from three kinds of remote call.
        /// It fetches the properties the user may manage gateways for, then the gateways of each
        /// such property, then the company-wide gateways.
        /// </summary>
        private void LoadGateways()
        {
            var _gateways = new List<Gateway>();
            _propertySource = new ObservableCollection<Shared.Models.Property>();
            _gatewayProperties = new Dictionary<Gateway, List<Shared.Models.Property>>();
            var propertyList = RemoteObjects.Invoke<ICodeLibrary, ModelCollection<Shared.Models.Property>>(
                codeLibrary => codeLibrary.ListCommunitiesUserAccessible(AccessManager.CompanyID, AccessManager.UserIDNo, (int)UMSAccessRight.ManageGateways, 1)).ToList();

            propertyList.ForEach(community =>
                                     {
                                         // Makes one remote call per property. Each property's own
                                         // Gateways list is replaced with the result, and that
                                         // list is read again below when gateways are matched back
                                         // to properties.
                                         community.Gateways = RemoteObjects.Invoke<IAdministration, ModelCollection<Gateway>>(admin => admin.ListPropertyGateways(community.PropertyID)).ToList();
                                         _gateways.AddRange(community.Gateways);
                                     });

            var defaultGateways = RemoteObjects.Invoke<IAdministration, ModelCollection<Gateway>>(admin => admin.ListCompanyGateways(AccessManager.CompanyID)).ToList();
            _gateways.AddRange(defaultGateways);

            // Deduplicates by GatewayID, keeping the first object seen for each ID (property
            // gateways are added before company ones), then sorts by Name. Example: property A
            // lists G1 and G2, property B lists G2, and the company lists G1; the result holds G1
            // and G2 once each.
            _gateways = _gateways.ToList().GroupBy(g => g.GatewayID).Select(g => g.First()).ToList().OrderBy(g => g.Name).ToList();

            // Adds a synthetic property entry named after the company to hold the company-wide
            // gateways. Its PropertyID is never set, and later code recognises it only by
            // PropertyName being equal to AccessManager.Company.
            Shared.Models.Property defaultGatewayList = new Shared.Models.Property();
            defaultGatewayList.PropertyName = AccessManager.Company;
            defaultGatewayList.Gateways = defaultGateways;
            propertyList.Add(defaultGatewayList);

            foreach (var gateway in _gateways)
            {
                var gatewayProperties = new List<Shared.Models.Property>();
                // Collects every property, including the company entry, whose gateway list
                // contains this GatewayID. Continuing the example, G1 maps to A and the company
                // entry, and G2 maps to A and B, each list sorted by PropertyName.
                propertyList.ForEach(community => community.Gateways.Where(gate => gate.GatewayID == gateway.GatewayID).Do(gate => gatewayProperties.Add(community)));
                _gatewayProperties.Add(gateway, gatewayProperties.OrderBy(property => property.PropertyName).ToList());
            }

            // Assigned through the field rather than the setter, so TranTypes is not cleared and
            // no change notification fires here. With no gateways at all this is null;
            // UpdateProperties then iterates an empty map, leaving PropertySource empty and
            // SelectedProperty null.
            _selectedGateway = _gatewayProperties.Keys.FirstOrDefault();
            UpdateProperties();
        }

        /// <summary>
        /// Refills PropertySource in place with the properties of the selected gateway, then
        /// selects the first one. Matching is by gateway Name, so two gateways sharing a name would
        /// pool their properties here.
        /// </summary>
        public void UpdateProperties()
        {
            if (PropertySource.Count() != 0)
            {
                PropertySource.Clear();
            }

            _gatewayProperties.Where(e => e.Key.Name == _selectedGateway.Name).
                Do(e =>
                {
                    PropertySource.AddRange(e.Value);
                });

            // Going through the setter clears TranTypes when the property changes and notifies the
            // view. An empty list makes the selection null.
            SelectedProperty = PropertySource.FirstOrDefault();
        }

        public Gateway SelectedGateway
        {
            get { return _selectedGateway; }
            set
            {
                if (_selectedGateway != value)
                {
                    _selectedGateway = value;

                    //On gateway changed, clear tran types
                    TranTypes = null;

                    // Refreshing the property list also sets SelectedProperty, which clears
                    // TranTypes again if the property changed. The next Search then builds a fresh
                    // TranTypes collection with its ItemChanged handler attached.
                    UpdateProperties();

                    OnPropertyChanged("SelectedGateway");
                }
            }
        }
        /// <summary>
        /// Decides which property's relay credentials and CommunityID Search uses. The company
        /// entry built by LoadGateways means company-level credentials and no CommunityID.
        /// </summary>
        public Shared.Models.Property SelectedProperty
        {
            get { return _selectedProperty; }
            set
            {
                if (_selectedProperty != value)
                {
                    _selectedProperty = value;
                    //On property changed, clear tran types
                    TranTypes = null;
                    OnPropertyChanged(() => SelectedProperty);
                }
            }
        }

        /// <summary>
        /// Distinct transaction types of the searched rows, each with its own selection flag. It is
        /// null until the first search and again after any gateway or property change.
        /// </summary>
        public DeepObservableCollection<TranTypeInfo> TranTypes
        {
            get { return _tranTypes; }
            private set
            {
                if (_tranTypes != value)
                {
                    _tranTypes = value;
                    // Keeps IsAnyTranType in step with the collection: null or an empty collection
                    // gives false, and a collection holding, say, SALE and REFUND gives true.
                    IsAnyTranType = _tranTypes != null && _tranTypes.Count != 0;
                    OnPropertyChanged(() => TranTypes);
                }
            }
        }
        public bool IsAnyTranType
        {
            get { return _isAnyTranType; }
            set
            {
                if (_isAnyTranType != value)
                {
                    _isAnyTranType = value;
                    OnPropertyChanged(() => IsAnyTranType);
                }
            }
        }

        /// <summary>
        /// Notifies on every assignment, even when the value is unchanged; the same applies to
        /// SaleAmount below.
        /// </summary>
        public int TranQuantity
        {
            get
            {
                return _tranQuantity;
            }

            set
            {
                _tranQuantity = value;
                OnPropertyChanged(() => TranQuantity);
            }
        }

        public decimal SaleAmount
        {
            get
            {
                return _saleAmount;
            }

            set
            {
                _saleAmount = value;
                OnPropertyChanged(() => SaleAmount);
            }
        }

        /// <summary>
        /// Only stores the value and notifies. The grid filter and the totals change when
        /// DoShowDeclinesCommand runs, either from its own command or at the end of each Search.
        /// </summary>
        public bool ShowDeclines
        {
            get
            {
                return _showDeclines;
            }
            set
            {
                _showDeclines = value;
                OnPropertyChanged(() => ShowDeclines);
            }
        }

        public string quantityLabel
        {
            get
            {
                return _quantityLabel;
            }
            set
            {
                _quantityLabel = value;
                OnPropertyChanged(() => quantityLabel);
            }
        }

        public string amountLabel
        {
            get
            {
                return _amountLabel;
            }
            set
            {
                _amountLabel = value;
                OnPropertyChanged(() => amountLabel);
            }
        }


        /// <summary>
        /// Exposes the grid model directly so the view can bind its filter fields; Results below is
        /// the displayed subset.
        /// </summary>
        public Common.FilterConditions.BindingListFilterConditionsViewModel<GatewayTransaction> FilterConditions
        {
            get { return _displayItems; }
        }

        public IEnumerable<GatewayTransaction> Results
        {
            get { return FilterConditions.DisplayItems; }
        }

        public GatewayTransaction SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                OnPropertyChanged(() => SelectedItem);
            }
        }

        /// <summary>
        /// These raise no change notification. The view writes them before SearchCommand runs, and
        /// a value assigned here in code would not reach the view.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public ICommand PrintCommand { get { return _printCommand; } }
        public ICommand SettingsCommand { get { return _settingsCommand; } }
        public ICommand SearchCommand { get { return _searchCommand; } }

        public ICommand ShowDeclinesCommand
        {
            get { return _showDeclineCommand; }
        }

        public ICommand ShowSolteraCreditCardsCommand
        {
            get { return _showSolteraCreditCardsCommand; }
        }

        public ICommand ShowSolteraEChecksCommand
        {
            get { return _showSolteraEChecksCommand; }
        }

        //ICommand Implementations
        public ICommand RequestFilterFocusCommand
        {
            get { return _requestFilterFocusCommand; }
        }

        public ICommand ImportPaymentCommand
        {
            get { return _importPaymentCommand; }
        }
        public ICommand VoidPaymentCommand
        {
            get { return _voidPaymentCommand; }
        }
        public ICommand ReversePaymentCommand
        {
            get { return _reversePaymentCommand; }
        }
        public ICommand NsfPaymentCommand
        {
            get { return _nsfPaymentCommand; }
        }
        public ICommand SelectAllTranTypesCommand { get { return _selectAllTranTypesCommand; } }
        public ICommand DeselectAllTranTypesCommand { get { return _deselectAllTranTypesCommand; } }
        //Events
        public event EventHandler RequestFilterFocus;


        /// <summary>
        /// Raises RequestFilterFocus for any subscribed view; the view model holds no reference to
        /// the filter control itself.
        /// </summary>
        private void DoRequestFilterFocusCommand()
        {
            if (!CanDoRequestFilterFocusCommand()) return;
            this.RaiseEvent(RequestFilterFocus);
        }
        private bool CanDoRequestFilterFocusCommand()
        {
            return true;
        }
        /// <summary>
        /// Picks relay credentials for the current property, falling back to the company's. A real
        /// property first tries its own list; the company entry, or a property with no credentials,
        /// uses the company list. Only the first entry of each list is used, and null is returned
        /// when neither list has one.
        /// </summary>
        private RelayClientCredentials GetRelayServerCredentials()
        {
            RelayClientCredentials clientCredentials = null;
            if (SelectedProperty.PropertyName != AccessManager.Company)
            {
                clientCredentials =
                RemoteObjects.Invoke<IAdministration, ModelCollection<RelayClientCredentials>>(
                    adminSvc => adminSvc.ListPropertyRelayClientCredentials(SelectedProperty.PropertyID)).FirstOrDefault();
            }
            if (clientCredentials == null)
            {
                clientCredentials =
                RemoteObjects.Invoke<IAdministration, ModelCollection<RelayClientCredentials>>(
                    adminSvc => adminSvc.ListCompanyRelayClientCredentials(AccessManager.CompanyID)).FirstOrDefault();
            }
            return clientCredentials;
        }

        /// <summary>
        /// Runs the reconciliation for the selected gateway, property and date range, then rebuilds
        /// TranTypes, the grid and the totals. Errors from any step are shown in a message box. The
        /// grid is cleared before the first remote call, so a failed or abandoned search leaves it
        /// empty.
        /// </summary>
        void Search()
        {
            lock (_refreshLock)
            {
                // Turned back off in the finally block, including after the early returns below.
                UseWaitCursor = true;

                try
                {
                    FilterConditions.ClearItems();

                    // Credentials are fetched before the gateway check. A missing user name
                    // becomes an empty string, which only GatewayVendor.Soltera gateways reject,
                    // just below.
                    var credentials = GetRelayServerCredentials();
                    var cUserName = credentials != null ? credentials.UserName : string.Empty;

                    // A gateway without Settings cannot be queried, so the search stops here with
                    // the grid already empty.
                    if (SelectedGateway == null || string.IsNullOrEmpty(SelectedGateway.Settings)) return;

                    // Reads the VendorID as a GatewayVendor value. Every later filter, total and
                    // enabling rule uses this value.
                    gatewayVendor = (GatewayVendor)SelectedGateway.Vendor.VendorID;

                    if (string.IsNullOrEmpty(cUserName) && gatewayVendor == GatewayVendor.Soltera)
                    {
                        this.ShowMessageBox(Globalization.GetMessage("MSG_CLIENTCREDENTIAL_REQUIRED"), DialogTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    // Each settings string is parsed by PaymentGatewayUtils.CreateGatewaySettings.
                    // Only Settings had to be non-empty; the card-present and CYLAVELSettings
                    // strings are passed whatever they hold.
                    var cardPresentGatewaySettings = PaymentGatewayUtils.CreateGatewaySettings(SelectedGateway.CardPresentSettings);
                    var portalSettings = PaymentGatewayUtils.CreateGatewaySettings(SelectedGateway.CYLAVELSettings);

                    var parameter = new GatewayReportParameter
                    {
                        CompanyID = AccessManager.CompanyID,
                        ToDate = ToDate,
                        FromDate = FromDate,
                        Vendor = SelectedGateway.Vendor,
                        RelayClientCredentialName = cUserName,
                        Settings = PaymentGatewayUtils.CreateGatewaySettings(SelectedGateway.Settings),
                        CardPresentSettings = cardPresentGatewaySettings,
                        PortalSettings = portalSettings
                    };

                    // Only a real property narrows the report to a CommunityID. The company entry
                    // leaves it unset.
                    if (!SelectedProperty.PropertyName.Equals(AccessManager.Company))
                        parameter.CommunityID = SelectedProperty.PropertyID;

                    // This single remote call produces every row; everything after it works
                    // locally on the returned list.
                    var gatewayTransactionList = WcfFactoryController.Invoke<IPayment2, IList<GatewayTransaction>>
                                                 (p => p.ReconcileGatewayTransactions(parameter));

                    gatewayTransactions = gatewayTransactionList;

                    // Creates one TranTypeInfo per distinct TransactionType. Example: a result
                    // with SALE, SALE and REFUND rows yields two entries, SALE and REFUND.
                    var newTranTypes = gatewayTransactions.
                        GroupBy(transaction => transaction.TransactionType).
                        Select(tranTypes => new TranTypeInfo(tranTypes.Key));

                    // A null TranTypes (first search, or after a gateway or property change) gets
                    // a new collection, and its item changes refilter the grid. Otherwise the
                    // existing collection keeps its entries and their selections, and only types
                    // not already listed are appended.
                    if (TranTypes == null)
                    {
                        TranTypes = new DeepObservableCollection<TranTypeInfo>(newTranTypes);
                        TranTypes.ItemChanged += TranTypes_ItemChanged;
                    }
                    else
                    {
                        foreach (var transactionType in newTranTypes)
                        {
                            if (TranTypes.Where(t => t.TranType == transactionType.TranType).Count() == 0)
                            {
                                TranTypes.Add(transactionType);
                            }
                        }
                    }

                    // Narrowing to the selected types fills the grid. The decline command then
                    // resets the filter and recomputes the totals, so the totals set inside
                    // UpdateTransactions are overwritten here.
                    GetTransactionsFromTranType();
                    DoShowDeclinesCommand();
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex.Message, DialogTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                finally
                {
                    try
                    {
                        UseWaitCursor = false;
                        //Here we find out if the vendor type is soltera (6), then based on the id of the gateway type it will decide which
                        //button to keep pressed (if it's ach then it will do the ach filter method and save the user from having to toggle it)
                        if (gatewayVendor == GatewayVendor.Soltera)
                        {
                            // Runs even after an early return or a caught error. For
                            // GatewayVendor.Soltera gateways it re-applies the card or eCheck
                            // filter and its totals according to GatewayTypeID; other gateway
                            // types keep whatever DoShowDeclinesCommand set.
                            if (SelectedGateway.GatewayType.GatewayTypeID == (int)GatewayTypes.CreditCard)
                            {
                                DoShowSolteraCreditCardsCommand();
                            }
                            else if (SelectedGateway.GatewayType.GatewayTypeID == (int)GatewayTypes.ECheck)
                            {
                                DoShowSolteraEChecksCommand();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from this filter step are reported here, so they do not escape
                        // the finally block.
                        this.ShowMessageBox(ex.Message, "Gateway Reconciliation", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Toggling a type's selection refilters the grid at once. Only UpdateTransactions' totals
        /// apply in that case, because the decline command is not run again.
        /// </summary>
        void TranTypes_ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            GetTransactionsFromTranType();
        }

        /// <summary>
        /// Keeps the rows whose TransactionType is selected in TranTypes and hands them to
        /// UpdateTransactions. Both queries are lazy, so the selection is read when
        /// UpdateTransactions enumerates the rows. gatewayTransactions is replaced by the narrowed
        /// sequence.
        /// </summary>
        void GetTransactionsFromTranType()
        {
            var selectedTranTypes = TranTypes.Where(tranType => tranType.IsSelected).Select(tranType => tranType.TranType);

            gatewayTransactions = gatewayTransactions.Where(transaction => selectedTranTypes.Contains(transaction.TransactionType));

            UpdateTransactions(this.gatewayTransactions);
        }

        /// <summary>
        /// Replaces the grid's rows and computes vendor-specific totals over them; a null list
        /// clears the grid and zeroes both totals. Rows are added inside DeferUpdate so the grid
        /// handles them as one batch, and ApplyFilter then re-runs the filters.
        /// </summary>
        void UpdateTransactions(IEnumerable<GatewayTransaction> allTransactionList)
        {
            FilterConditions.AllItems.Clear();

            if (allTransactionList != null)
            {
                using (FilterConditions.DeferUpdate())
                {
                    FilterConditions.AllItems.AddRange(allTransactionList);
                }
                FilterConditions.ApplyFilter();
            

            // GatewayVendor.Soltera totals use SALE, CHECK (SALE) and REFUND rows whose Result is
            // APPROVED or PENDING, summing every amount as it stands. Example: an approved SALE of
            // 100.00, a pending REFUND of 20.00 and a declined SALE of 50.00 give 120.00 over 2
            // transactions.
            if (gatewayVendor == GatewayVendor.Soltera)
            {
                this.SaleAmount = FilterConditions.AllItems.Sum(o => (o.TransactionType == "SALE" || o.TransactionType == "CHECK (SALE)" || o.TransactionType == "REFUND") && (o.Result == "APPROVED" || o.Result == "PENDING") ? o.AuthorizedAmount : 0);
                this.TranQuantity = FilterConditions.AllItems.Count(o => (o.TransactionType == "SALE" || o.TransactionType == "CHECK (SALE)" || o.TransactionType == "REFUND") && (o.Result == "APPROVED" || o.Result == "PENDING"));
            }
            else if (gatewayVendor == GatewayVendor.Payscape)
            {
                // GatewayVendor.Payscape totals add settled rows, subtract rows whose Result is
                // exactly Returned, and count both kinds. Example, where Returned is not itself a
                // settled status: settled rows of 200.00 and 50.00 plus a Returned 30.00 give
                // 220.00 over 3 transactions.
                this.SaleAmount = FilterConditions.AllItems.Sum(x => TransactionIsSettled(x.Result) ? x.AuthorizedAmount : 0);
                this.SaleAmount -= FilterConditions.AllItems.Sum(x => x.Result == "Returned" ? x.AuthorizedAmount : 0);
                this.TranQuantity = FilterConditions.AllItems.Count(o => TransactionIsSettled(o.Result) || o.Result == "Returned");
            }
            else
            {
                // Every other vendor counts and sums only rows whose Result is in the
                // settled-status list.
                this.SaleAmount = FilterConditions.AllItems.Sum(o => TransactionIsSettled(o.Result) ? o.AuthorizedAmount : 0);
                this.TranQuantity = FilterConditions.AllItems.Count(o => TransactionIsSettled(o.Result));
            }
            }
            else
            {
                FilterConditions.ClearItems();
                SaleAmount = 0;
                TranQuantity = 0;
            }

        }

        private string SetGatewayStatus(GatewayTransaction gatewayAuth, GatewayTransaction umsAuth)
        {
            if (gatewayAuth.Reference == "REFUNDED" && gatewayAuth.ReconcileStatus == "Gateway Only" ||
                (string.IsNullOrEmpty(gatewayAuth.ReconcileStatus) && umsAuth != null && umsAuth.UMSReversible == false))
            {
                return "REFUNDED";
            }

            if (gatewayAuth.Reference == "REFUNDED" && string.IsNullOrEmpty(gatewayAuth.ReconcileStatus) && umsAuth != null && umsAuth.UMSReversible)
            {
                return "REFUNDED IN GATEWAY";
            }
            
            if (string.IsNullOrWhiteSpace(gatewayAuth.ReconcileStatus) && gatewayAuth.Reference == "DISPUTED")
            {
                return "DISPUTED";
            }

            return gatewayAuth.ReconcileStatus;
        }

        /// <summary>
        /// Case-insensitive membership test against _settledStatuses. A null status matches only a
        /// null entry.
        /// </summary>
        private bool TransactionIsSettled(string tranStatus)
        {
            return _settledStatuses.Where(s => string.Equals(s.SettledStatus, tranStatus, StringComparison.OrdinalIgnoreCase)).Any();
        }

        /// <summary>
        /// Handler behind SearchCommand; its guard always passes.
        /// </summary>
        private void DoSearchCommand()
        {
            if (CanDoSearchCommand() == false)
                return;
            Search();
        }

        /// <summary>
        /// Row filter used when declines are hidden for vendors other than GatewayVendor.Soltera;
        /// it returns false for a row that counts as declined. Payscape marks declines with
        /// Reference D, Soltera with any Result besides APPROVED or PENDING, FirstData with voided
        /// or declined, and Spreedly with failed. Comparisons are case-sensitive, and other vendors
        /// hide nothing.
        /// </summary>
        private bool NoDeclineFilter(object item)
        {
            if (gatewayVendor == GatewayVendor.Payscape && (item as GatewayTransaction).Reference == "D")
            {
                return false;
            }
            if (gatewayVendor == GatewayVendor.Soltera && (item as GatewayTransaction).Result != "APPROVED" && (item as GatewayTransaction).Result != "PENDING")
            {
                return false;
            }
            if (gatewayVendor == GatewayVendor.FirstData)
            {
                if ((item as GatewayTransaction).Result == "voided" || (item as GatewayTransaction).Result == "declined")
                    return false;
            }
            if (gatewayVendor == GatewayVendor.Spreedly && (item as GatewayTransaction).Result == "failed")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Card-only view: a row is hidden when either AuthCode or TenderType is exactly ACH.
        /// </summary>
        private bool JustSolteraCreditCardsFilter(object item)
        {
            if ((item as GatewayTransaction).AuthCode == "ACH" || (item as GatewayTransaction).TenderType == "ACH")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// eCheck-only view, the mirror of the card filter: a row is kept when AuthCode or
        /// TenderType is ACH.
        /// </summary>
        private bool JustSolteraEChecksFilter(object item)
        {
            if ((item as GatewayTransaction).AuthCode != "ACH" && (item as GatewayTransaction).TenderType != "ACH")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Card view with declines hidden: keeps rows whose AuthCode is not ACH and whose Result is
        /// APPROVED, PENDING or VOID; TenderType is not consulted. Example: a non-ACH row with
        /// Result VOID is shown, while one with Result DECLINED is hidden.
        /// </summary>
        private bool JustSolteraCreditCardsFilterWithNoDeclines(object item)
        {
            if ((item as GatewayTransaction).AuthCode == "ACH" ||
                ((item as GatewayTransaction).Result != "APPROVED" &&
                (item as GatewayTransaction).Result != "PENDING" && (item as GatewayTransaction).Result != "VOID")
                )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// eCheck view with declines hidden. It keeps an ACH row whose Result is APPROVED, PENDING,
        /// VOID, ISSUED, BATCHED or SETTLED/FUNDED, and any ACH row of type REFUND whatever its
        /// Result. Example: an ACH REFUND with Result DECLINED stays, while an ACH SALE with Result
        /// DECLINED is hidden.
        /// </summary>
        private bool JustSolteraEChecksFilterWithNoDeclines(object item)
        {
            if ((item as GatewayTransaction).AuthCode != "ACH" ||
                ((item as GatewayTransaction).Result != "APPROVED" &&
                (item as GatewayTransaction).Result != "PENDING" && (item as GatewayTransaction).Result != "VOID"
                && (item as GatewayTransaction).Result != "ISSUED" && (item as GatewayTransaction).Result != "BATCHED"
                && (item as GatewayTransaction).TransactionType != "REFUND" && (item as GatewayTransaction).Result != "SETTLED/FUNDED"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds AdditionalFilter from ShowDeclines, the vendor and the gateway type, then
        /// recomputes the totals with the matching calculator. The filter is first reset to null,
        /// so any combination without a filter of its own shows every row.
        /// </summary>
        private void DoShowDeclinesCommand()
        {
            if (CanDoShowDeclinesCommand() == false)
                return;

            _displayItems.AdditionalFilter = null;

            // With declines shown, only GatewayVendor.Soltera gateways get a filter, which splits
            // card rows from eCheck rows by GatewayTypeID. Other vendors show everything.
            if (ShowDeclines)
            {
                if (gatewayVendor == GatewayVendor.Soltera)
                {
                    if (SelectedGateway.GatewayType.GatewayTypeID == (int)GatewayTypes.CreditCard)
                    {
                        _displayItems.AdditionalFilter = JustSolteraCreditCardsFilter;
                    }
                    else if (SelectedGateway.GatewayType.GatewayTypeID == (int)GatewayTypes.ECheck)
                    {
                        _displayItems.AdditionalFilter = JustSolteraEChecksFilter;
                    }
                }
                CalculateTotalSums();
            }
            else
            {
                // With declines hidden, a GatewayVendor.Soltera gateway whose type is neither
                // CreditCard nor ECheck is left without any filter.
                if (gatewayVendor == GatewayVendor.Soltera)
                {
                    if (SelectedGateway.GatewayType.GatewayTypeID == (int)GatewayTypes.CreditCard)
                    {
                        _displayItems.AdditionalFilter = JustSolteraCreditCardsFilterWithNoDeclines;
                    }
                    else if (SelectedGateway.GatewayType.GatewayTypeID == (int)GatewayTypes.ECheck)
                    {
                        _displayItems.AdditionalFilter = JustSolteraEChecksFilterWithNoDeclines;
                    }
                }
                else
                {
                    // Every other vendor shares NoDeclineFilter, which picks its rule by
                    // gatewayVendor.
                    _displayItems.AdditionalFilter = NoDeclineFilter;
                }
                    
                CalculateTotalSumsWithoutDeclines();
            }
        }

        /// <summary>
        /// Computes totals while declines are hidden, reading FilterConditions.AllItems with
        /// conditions written out here, so the user's own field filters never change the totals. A
        /// GatewayVendor.Soltera gateway of any other type leaves both totals as they were.
        /// </summary>
        private void CalculateTotalSumsWithoutDeclines()
        {
            if (gatewayVendor == GatewayVendor.Soltera)
            {
                if (SelectedGateway.GatewayType.GatewayTypeID == (int)GatewayTypes.CreditCard)
                {
                    // Card totals also include SALE/REFUNDED rows and REFUND results, compare
                    // Results without regard to case, and exclude ACH AuthCodes. Example: an
                    // APPROVED SALE of 80.00, a VOID SALE of 15.00 and a DECLINED SALE of 40.00
                    // give 95.00 over 2.
                    var filteredItems = FilterConditions.AllItems.Where(o => (o.TransactionType == "SALE" || o.TransactionType == "CHECK (SALE)" || o.TransactionType == "REFUND" || o.TransactionType == "SALE/REFUNDED") &&
                        (o.Result != null && (o.Result.Equals("APPROVED", StringComparison.OrdinalIgnoreCase) ||
                        o.Result.Equals("PENDING", StringComparison.OrdinalIgnoreCase) || o.Result.Equals("VOID", StringComparison.OrdinalIgnoreCase) || o.Result.Equals("REFUND", StringComparison.OrdinalIgnoreCase))) && o.AuthCode != "ACH");

                    SaleAmount = filteredItems.Sum(o => o.AuthorizedAmount);
                    TranQuantity = filteredItems.Count();
                }
                else if (SelectedGateway.GatewayType.GatewayTypeID == (int)GatewayTypes.ECheck)
                {
                    // eCheck totals use ACH rows of type SALE, CHECK (SALE) or REFUND whose Result
                    // is one of the six listed statuses, all summed together.
                    var filteredItems = FilterConditions.AllItems.Where(o => (o.TransactionType == "SALE" || o.TransactionType == "CHECK (SALE)" || o.TransactionType == "REFUND") &&
                        (o.Result != null && (o.Result.Equals("APPROVED", StringComparison.OrdinalIgnoreCase) ||
                        o.Result.Equals("PENDING", StringComparison.OrdinalIgnoreCase) || o.Result.Equals("BATCHED", StringComparison.OrdinalIgnoreCase) ||
                        o.Result.Equals("VOID", StringComparison.OrdinalIgnoreCase) || o.Result.Equals("ISSUED", StringComparison.OrdinalIgnoreCase) ||
                        o.Result.Equals("SETTLED/FUNDED", StringComparison.OrdinalIgnoreCase))) && o.AuthCode == "ACH");

                    SaleAmount = filteredItems.Sum(o => o.AuthorizedAmount);
                    TranQuantity = filteredItems.Count();
                }
            }
            else if (gatewayVendor == GatewayVendor.Payscape)
            {

                // Rows with Reference D are dropped; non-CREDIT amounts are added and RETURNED
                // results subtracted, so a returned sale nets to zero. Example: a SALE of 100.00,
                // a RETURNED SALE of 40.00 and a CREDIT of 25.00 give 140.00 - 40.00 = 100.00 over
                // 3 rows.
                var filteredItems = FilterConditions.AllItems.Where(x => x.Reference != "D");
                decimal sales = filteredItems.Sum(x => x.TransactionType != null && !x.TransactionType.Equals("CREDIT",StringComparison.OrdinalIgnoreCase) ? x.AuthorizedAmount : 0);
                decimal refunds = filteredItems.Sum(x => x.Result != null && x.Result.Equals("RETURNED",StringComparison.OrdinalIgnoreCase) ? x.AuthorizedAmount : 0);
                SaleAmount = sales - refunds;
                TranQuantity = filteredItems.Count();
            }
            else if (gatewayVendor == GatewayVendor.Spreedly)
            {
                // Every row not FAILED (in any case) counts; rows with a null Result are dropped
                // as well.
                var filteredItems = FilterConditions.AllItems.Where(x => x.Result != null && !x.Result.Equals("FAILED", StringComparison.OrdinalIgnoreCase));
                this.SaleAmount = filteredItems.Sum(x => x.AuthorizedAmount);
                this.TranQuantity = filteredItems.Count();
            }
            else
            {
                // Settled statuses plus RETURNED rows, all added together.
                var filteredItems = FilterConditions.AllItems.Where(x => TransactionIsSettled(x.Result) || (x.Result != null && x.Result.Equals("RETURNED", StringComparison.OrdinalIgnoreCase)));
                this.SaleAmount = filteredItems.Sum(x => x.AuthorizedAmount);
                this.TranQuantity = filteredItems.Count();
            }
        }

        private bool CanDoSolteraEChecksCommand()
        {
            return true;
        }

        /// <summary>
        /// Applies the eCheck-only filter whatever the gateway type, choosing between the
        /// declines-shown and declines-hidden variants, and their totals, from ShowDeclines.
        /// </summary>
        private void DoShowSolteraEChecksCommand()
        {
            if (CanDoSolteraCreditCardsCommand() == false)
                return;

            _displayItems.AdditionalFilter = null;

            if (ShowDeclines)
            {
                _displayItems.AdditionalFilter = JustSolteraEChecksFilter;
                CalculateTotalSums();
            }
            else
            {
                _displayItems.AdditionalFilter = JustSolteraEChecksFilterWithNoDeclines;
                CalculateTotalSumsWithoutDeclines();
            }
        }

        private bool CanDoSolteraCreditCardsCommand()
        {
            return true;
        }

        /// <summary>
        /// Computes totals while declines are shown. GatewayVendor.Soltera splits rows on AuthCode
        /// ACH by gateway type; GatewayVendor.Payscape nets sales against credits and returns;
        /// every other vendor sums and counts all rows.
        /// </summary>
        private void CalculateTotalSums()
        {
            if (gatewayVendor == GatewayVendor.Soltera)
            {
                if (SelectedGateway.GatewayType.GatewayTypeID == (int)GatewayTypes.CreditCard)
                {
                    this.SaleAmount = FilterConditions.AllItems.Sum(o => o.AuthCode != "ACH" ? o.AuthorizedAmount : 0);
                    this.TranQuantity = FilterConditions.AllItems.Count(o => o.AuthCode != "ACH");
                }
                else if (SelectedGateway.GatewayType.GatewayTypeID == (int)GatewayTypes.ECheck)
                {
                    // The eCheck amount leaves out ACH refunds, but the count keeps them. Example:
                    // an ACH SALE of 50.00 and an ACH REFUND of 10.00 give 50.00 over 2.
                    this.SaleAmount = FilterConditions.AllItems.Sum(o => o.AuthCode == "ACH" && o.TransactionType != "REFUND" ? o.AuthorizedAmount : 0);
                    this.TranQuantity = FilterConditions.AllItems.Count(o => o.AuthCode == "ACH" );
                }
            }
            else
            {
                if(gatewayVendor == GatewayVendor.Payscape)
                {
                    // Sales are the non-CREDIT rows; deductions are rows with a RETURNED Result or
                    // of type CREDIT. Example: a SALE of 100.00 and a CREDIT of 25.00 give 100.00
                    // - 25.00 = 75.00, and the count is every row.
                    decimal sales = FilterConditions.AllItems.Sum(x => x.TransactionType.ToUpper() != "CREDIT" ? x.AuthorizedAmount : 0);
                    decimal refunds = FilterConditions.AllItems.Sum(x => (x.Result.ToUpper() == "RETURNED" || x.TransactionType.ToUpper() == "CREDIT") ? x.AuthorizedAmount : 0);
                    this.SaleAmount = sales - refunds;
                }
                else
                    this.SaleAmount = FilterConditions.AllItems.Sum(x => x.AuthorizedAmount);

                this.TranQuantity = FilterConditions.AllItems.Count();
            }
        }

        /// <summary>
        /// Card-only counterpart of DoShowSolteraEChecksCommand; Search calls it for
        /// GatewayVendor.Soltera credit-card gateways.
        /// </summary>
        private void DoShowSolteraCreditCardsCommand()
        {
            if (CanDoSolteraEChecksCommand() == false)
                return;

            _displayItems.AdditionalFilter = null;

            if (ShowDeclines)
            {
                _displayItems.AdditionalFilter = JustSolteraCreditCardsFilter;
                CalculateTotalSums();
            }
            else
            {
                _displayItems.AdditionalFilter = JustSolteraCreditCardsFilterWithNoDeclines;
                CalculateTotalSumsWithoutDeclines();
            }
        }

        //Private Methods
        //Printing
        private void DoPrintCommand()
        {
            if (CanDoPrintCommand() == false)
                return;

            var dataSource = new ReportDataSource("GatewayReconciliationReport",
                GetItemsAsPrintModels());

            var reportParameters = new List<ReportParameter>();

            NORDABEX.UMS.Client.Common.Utils.ReportingUtils.ShowReportNoQuery(ReportTypeEnum.PaymentGatewayPayments,
                                                          ReportView.Preview,
                                                          dataSource,
                                                          reportParameters,
                                                          OwnerForm);
        }

        private static bool CanDoPrintCommand()
        {
            return true;
        }

        private static bool CanDoSettingsCommand()
        {
            return true;
        }

        /// <summary>
        /// Opens the reconciliation settings through the host CUSIMDI window, owned by its active
        /// MDI child, and does nothing when there is no host. The grid is not refreshed afterwards.
        /// </summary>
        private void DoSettingsCommand()
        {
            ICUSIMDI nordabexMDI = AccessManager.CUSIMDI;
            if (nordabexMDI == null)
            {
                return;
            }

            nordabexMDI.UmsExtendedMethods.ShowGatewayReconciliationSettings(
                (IWin32Window)nordabexMDI.ActiveMdiChild);
        }

        private bool CanDoSearchCommand()
        {
            return true;
        }

        private bool CanDoShowDeclinesCommand()
        {
            return true;
        }

        /// <summary>
        /// Converts the displayed rows, not AllItems, into print models. FilterConditions is set in
        /// the constructor, so the empty-list branch is not reached in practice.
        /// </summary>
        private List<GatewayTransactionPrintModel> GetItemsAsPrintModels()
        {
            if(FilterConditions == null)
                return new List<GatewayTransactionPrintModel>();

            return FilterConditions.DisplayItems.Cast<GatewayTransaction>().Select(o =>
                                                                    new GatewayTransactionPrintModel(o)).ToList();
        }

        /// <summary>
        /// Sets IsSelected on every type. Each change that TranTypes reports as an item change
        /// refilters the grid through TranTypes_ItemChanged.
        /// </summary>
        private void DoSelectAllTranTypesCommand()
        {
           TranTypes.ForEach(t => t.IsSelected = true);
        }

        private void DoDeselectAllTranTypesCommand()
        {
           TranTypes.ForEach(t => t.IsSelected = false);
        }

        /// <summary>
        /// Imports a gateway-only row as a payment: it finds the customer, works out the pay
        /// method, asks for confirmation, fills the shared Payment and creates it through IPayment.
        /// Nothing happens when no customer with both an account and a location number is found, or
        /// when the user answers No.
        /// </summary>
        private void DoImportPaymentCommand(object toggle)
        {
            if (CanDoImportPaymentCommand(toggle) == false)
                return;

            if (SelectedItem != null)
            {
                ICUSIMDI nordabexMDI = AccessManager.CUSIMDI;

                var searchType = SearchType.UMSAccountNo;
                string searchText = string.Empty;

                // The account number, when the row has one, is the search key; otherwise the row's
                // Name is searched. Only the first matching row is used.
                if (string.IsNullOrEmpty(SelectedItem.UMSAccountNo) == false)
                {
                    searchText = SelectedItem.UMSAccountNo;
                    searchType = SearchType.UMSAccountNo;
                }
                else
                {
                    searchText = SelectedItem.Name;
                    searchType = SearchType.Name;
                }

                var customerRow = this.DoSearch(
                        searchText, searchType);

                var otherActiveSearchResults = new DataTable();
                // When there is no automatic match, GetSearchResult runs again with an empty
                // account search and true as its last argument, and its first row, if any, is
                // taken.
                if (customerRow == null)
                {
                    otherActiveSearchResults = nordabexMDI.UmsExtendedMethods.GetSearchResult(
                            SearchType.UMSAccountNo,
                            String.Empty,
                            this.OwnerForm,
                            true);

                    if (otherActiveSearchResults != null)
                    {
                        customerRow = otherActiveSearchResults.Rows.Cast<DataRow>().FirstOrDefault();
                    }
                }

                int customerID = 0;
                int locationID = 0;
                if (customerRow != null)
                {
                    customerID = customerRow.GetValue<int>("CustomerID");
                    locationID = customerRow.GetValue<int>("LocationID");

                    string acctNo = customerRow.GetValue<string>("AccountNo");
                    string locNo = customerRow.GetValue<string>("LocationNo");

                    // Both the account and the location numbers must be present, or the import
                    // quietly does nothing.
                    if (string.IsNullOrEmpty(acctNo) == false && string.IsNullOrEmpty(locNo) == false)
                    {
                        //Check the payment type
                        var sourceInfo = PopulatePaymentSourceInfo(SelectedItem.InvoiceID);
                        CorePayMethod payMethod = new CorePayMethod();
                        if (sourceInfo.PaymentMethod == CorePayMethod.UNINITIALIZED)
                        {
                            if (this.CheckPayMethod(SelectedItem))
                            {
                                payMethod = CorePayMethod.ECheck;
                            }
                            else
                            {
                                payMethod = CorePayMethod.CreditCard;
                            }
                        }
                        else
                        {
                            payMethod = sourceInfo.PaymentMethod;
                        }

                        string message = string.Empty;
                        // The label appears only in the confirmation text; any pay method not
                        // listed is described as Credit Card.
                        switch (payMethod)
                        {
                            case CorePayMethod.CreditCard:
                                message = "Credit Card";
                                break;
                            case CorePayMethod.ECheck:
                                message = "ECheck";
                                break;
                            case CorePayMethod.ConvergeOnline:
                                message = "Online-Credit Card";
                                break;
                             default:
                                message = "Credit Card";
                                break;
                        }

                        // Button2 (No) is the default, so pressing Enter does not import.
                        if (System.Windows.Forms.MessageBox.Show(CustomMessage.Get(
                            ResourceHolder.GetMessage(ClientExceptionName.PMT_GATEWAY_CREATE_PAYMENT_CONFIRMATION_MSG),
                            new string[] { "the " + message + " payment into UMS for" + Environment.NewLine + "Account: " + acctNo + " and Location: " + locNo}), ResourceHolder.GetDeleteTitles("130"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            Payment returnedPayment = null;
                            ServiceResult serviceResult = new ServiceResult(); ;
                            // PopulatePayment shows its own error and rethrows, so the import
                            // stops here without a refresh.
                            try
                            {
                                PopulatePayment(customerID, locationID, payMethod);
                            }
                            catch (Exception)
                            {
                                return;
                            }
                           
                            try
                            {
                                returnedPayment = RemoteObjects.Invoke<IPayment, Payment>(paymentSvc => paymentSvc.CreatePayment(Payment, out serviceResult));
                                // A Failure status or a non-empty Error on the returned payment
                                // becomes an exception carrying the service's message.
                                if (serviceResult.Status == Status.Failure || !String.IsNullOrEmpty(returnedPayment.Error))
                                {
                                    throw new Exception(string.Format(ResourceHolder.GetMessage(ClientExceptionName.PMT_GATEWAY_APPLY_RECEIVABLE_ERROR_MSG), serviceResult.Message));
                                }
                                // A Success result carrying this particular code is still reported
                                // as an error, using the resource message tied to it.
                                if (serviceResult.Status == Status.Success && serviceResult.Code == 90503)
                                {
                                    throw new Exception(ResourceHolder.GetMessage(ClientExceptionName.PMT_GATEWAY_GREATER_THAN_THREE_ACH_ERROR_MSG));
                                }
                            }
                            catch (Exception ex)
                            {
                                this.ShowMessageBox(ex.Message, "Gateway Reconciliation", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }
                            // Refreshes after any creation attempt, successful or not, so the grid
                            // reflects the outcome.
                            Search();
                        }
                    }
                }
            }
        }

        private bool CanDoImportPaymentCommand(object toggle)
        {
            //The rules for this are that the transaction importing cannot be Credits or Returns - between Payscape 
            //and Cybersource that would be "CREDIT" for pscape and "REFUND" for soltera
            return SelectedItem != null && CheckSelectedItem(SelectedItem) && CheckResultStatus(SelectedItem.Result);
        }

        /// <summary>
        /// For GatewayVendor.Soltera and GatewayVendor.Payscape, only settled, QUEUED, PENDING or
        /// ISSUED results (in any case) can be imported. Other vendors have no result rule here.
        /// </summary>
        private bool CheckResultStatus(string resultStatus)
        {
            if (gatewayVendor == GatewayVendor.Soltera ||
                gatewayVendor == GatewayVendor.Payscape)
            {
                if (TransactionIsSettled(resultStatus) ||
                    string.Equals(resultStatus, "QUEUED",StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(resultStatus, "PENDING",StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(resultStatus, "ISSUED",StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Voids a gateway-only row at the gateway after a Yes/No/Cancel prompt. Only Yes proceeds,
        /// and after Yes the grid is refreshed whatever the outcome.
        /// </summary>
        private void DoVoidPaymentCommand(object toggle)
        {
            if (CanDoVoidPaymentCommand(toggle) == false)
                return;

            if (System.Windows.Forms.MessageBox.Show(this.OwnerForm,NORDABEX.UMS.FWK.UI.ResourceHolder.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.PMT_GATEWAY_VOID_PAYMENT_CONFIRMATION_MSG),
                            NORDABEX.UMS.FWK.UI.ResourceHolder.GetDeleteTitles("129"),
                            MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                try
                {
                    if (SelectedItem != null)
                    {
                        // Builds the Authorization from the row: the amount is converted from
                        // decimal to double, and a credit-card pay method detail with ID -1 is
                        // attached. It is sent to RefundTransaction together with the selected
                        // gateway.
                        Authorization auth = new Authorization();
                        auth.AuthCode = SelectedItem.AuthCode;
                        auth.AuthorizedAmount = Convert.ToDouble(SelectedItem.AuthorizedAmount);
                        auth.CardPresent = SelectedItem.CardPresent;
                        auth.CardType = SelectedItem.CardType;
                        auth.CUSIUID = SelectedItem.InvoiceID;
                        auth.CVVResponse = SelectedItem.CVVResponse;
                        auth.Last4 = SelectedItem.Last4;
                        auth.Reference = SelectedItem.Reference;
                        auth.Result = SelectedItem.Result;
                        auth.RowVersion = SelectedItem.RowVersion;
                        auth.TransactionID = SelectedItem.TransactionID;
                        auth.PayMethodDetail = new PayMethodDetail() { PayMethodDetailID = -1, PayMethod = new PaymentMethod() { PayMethodID = (int)CorePayMethod.CreditCard, CorePayMethod = CorePayMethod.CreditCard } };

                        bool success = WcfFactoryController.Invoke<IPaymentGateway, bool>(pg => pg.RefundTransaction(auth, this._selectedGateway));

                        // A false return becomes an error, shown by the catch below.
                        if (!success)
                        {
                            throw new Exception("Not all transactions could be voided with the payment gateway.  Please reconcile your payment gateway.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex.Message, "Gateway Reconciliation", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                Search();
            }
        }

        /// <summary>
        /// Voiding needs a selected row whose ReconcileStatus is exactly Gateway Only.
        /// GatewayVendor.Spreedly also requires a CHARGE transaction, and vendors not listed, such
        /// as GatewayVendor.Converge, can never void.
        /// </summary>
        private bool CanDoVoidPaymentCommand(object toggle)
        {
            if (SelectedItem == null)
                return false;

            switch (gatewayVendor)
            {
                case GatewayVendor.FirstData:
                case GatewayVendor.Payscape:
                case GatewayVendor.Soltera:
                    return SelectedItem.ReconcileStatus == "Gateway Only";
                case GatewayVendor.Spreedly:
                    return SelectedItem.ReconcileStatus == "Gateway Only" &&
                        string.Equals(SelectedItem.TransactionType, "CHARGE", StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        /// <summary>
        /// Import and void availability depend on the selected row, so those two commands are
        /// re-queried whenever a SelectedItem notification passes through this string overload.
        /// </summary>
        protected override void OnPropertyChanged(string PropertyName)
        {
            base.OnPropertyChanged(PropertyName);

            if (PropertyName == "SelectedItem")
            {
                _importPaymentCommand.RaiseCanExecuteChanged();
                _voidPaymentCommand.RaiseCanExecuteChanged();
            }
        }
      
        /// <summary>
        /// Asks the relay server's web API for an invoice's service fee, fee tax and pay method.
        /// Without relay credentials, or on any status other than 200 OK, it returns zero fees and
        /// UNINITIALIZED.
        /// </summary>
        private PaymentSourceInfoDto PopulatePaymentSourceInfo(string invoiceID)
        {
            var credentials = this.GetRelayServerCredentials();
            if (credentials == null)
            {
                return new PaymentSourceInfoDto { ServiceFee = 0.00M, ServiceFeeTax = 0.00M, PaymentMethod = CorePayMethod.UNINITIALIZED };
            }
            // Only the first configured relay server is used.
            RelayServer relayServer = RemoteObjects.Invoke<IAdministration, ModelCollection<RelayServer>>(server => server.ListRelayServers()).First();
            Uri url = relayServer.RelayServerURL;
            string apiPath = relayServer.WebApiPath;
            // The API path is resolved against the relay URL under the usual relative-URI rules of
            // the Uri(Uri, string) constructor.
            RestClient client = new RestClient(new Uri(url, apiPath));
            RestRequest request = new RestRequest("payments/payment-source-info");
            // The stored password bytes are sent Base64-encoded as a query parameter, next to the
            // client name and the invoice ID.
            string base64Password = Convert.ToBase64String(credentials.Password);
            request.AddQueryParameter("clientName", credentials.UserName);
            request.AddQueryParameter("clientPassword", base64Password);
            request.AddQueryParameter("invoiceID", invoiceID);
            var dto = new PaymentSourceInfoDto();
            dto.ServiceFee = 0.00M;
            dto.ServiceFeeTax = 0.00M;
            dto.PaymentMethod = CorePayMethod.UNINITIALIZED;
            var response = client.Execute<PaymentSourceInfoDto>(request);
            // A 200 response replaces the defaults with the deserialised body.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                dto = response.Data;
            }
            return dto;
        }

        /// <summary>
        /// Fills the shared Payment from the selected row, the relay fee information and the
        /// customer's service balances, ready for CreatePayment. It calls the relay server again
        /// for the fees, separately from the caller's pay-method lookup. Any failure is shown and
        /// rethrown so the caller abandons the import.
        /// </summary>
        private void PopulatePayment(int customerID, int locationID, CorePayMethod payMethod)
        {
            try
            {
                var paymentSource = this.PopulatePaymentSourceInfo(SelectedItem.InvoiceID);
                decimal serviceFee = paymentSource.ServiceFee; 
                
                #region Payment Header

                Payment.Receipt = new PaymentReceipt()
                {
                    UserAltered = AccessManager.User
                };
                Payment.UserAltered = AccessManager.User;
                Payment.UserCreated = AccessManager.User;

                #endregion

                #region Pay Method Details

                Payment.PayMethodDetails = new ModelCollection<PayMethodDetail>();

                // One pay method detail carries the gateway authorization copied from the row. The
                // tendered amount excludes the fee and the fee tax: 105.00 authorised with a 4.50
                // fee and 0.50 tax tenders 100.00.
                Payment.PayMethodDetails.Add(new PayMethodDetail
                {

                    UserAltered = AccessManager.User,
                    PayMethod = new PaymentMethod { CorePayMethod = payMethod, PayMethodID = (int)payMethod },
                    Authorization = new NORDABEX.UMS.Shared.Models.Payments.Authorization{
                        TransactionID = SelectedItem.TransactionID,
                        Reference = SelectedItem.Reference,
                        CardPresent = SelectedItem.CardPresent,
                        Result = SelectedItem.Result,
                        AuthCode = SelectedItem.AuthCode,
                        AVSResponse = SelectedItem.AVSResponse,
                        CVVResponse = SelectedItem.CVVResponse,
                        CardType = SelectedItem.CardType,
                        Last4 = SelectedItem.Last4,
                        CUSIUID = SelectedItem.InvoiceID
                    },
                    ConvFeeApplied = serviceFee,
                    ConvFeeTaxApplied = paymentSource.ServiceFeeTax,
                    AmountTendered = SelectedItem.AuthorizedAmount - serviceFee - paymentSource.ServiceFeeTax,
                    DateAltered = DateTime.Today
                });

                #endregion

                #region PayTrans

                // Manual distribution is set on both the payment and the balance query below.
                Payment.Distribution = PayDistribution.Manual;

                // Service balances for the customer and location are fetched as of the row's
                // creation date, with zero amount and zero pay IDs.
                var paymentDetailsParams = new PaymentDetailsParameters
                {
                    CompanyID = AccessManager.CompanyID,
                    CustomerID = customerID,
                    LocationID = locationID,
                    PaymentDate = SelectedItem.DateCreated,
                    PayTranID = 0,
                    PayMethodID = 0,
                    PaymentAmount = 0,
                    PayDistribution = PayDistribution.Manual
                };

                var serviceBalances = RemoteObjects.Invoke<IPayment, ModelCollection<ServiceBalanceEntry>>(paymentSvc => paymentSvc.FetchServiceBalanceDetails(paymentDetailsParams));

                Payment.PayTrans = new ModelCollection<PayTran>();

                // The single PayTran carries the full authorised amount, 105.00 in the example
                // above, while Payment.Amount below is the net 100.00.
                Payment.PayTrans.Add(new PayTran
                {
                    Account = new Account
                    {
                        CustomerID = customerID,
                        LocationID = locationID
                    },
                    UserAltered = AccessManager.User,
                    ServiceBalanceEntries = serviceBalances,
                    Amount = SelectedItem.AuthorizedAmount
                });

                #endregion
                Payment.ServiceFee = serviceFee;
                Payment.Amount = SelectedItem.AuthorizedAmount - Payment.ServiceFee - paymentSource.ServiceFeeTax;
                Payment.DateAltered = DateTime.Today;
                // The payment is dated to the gateway transaction's creation date; only the
                // altered date is today.
                Payment.DateCreated = SelectedItem.DateCreated;
                Payment.PaymentDate = SelectedItem.DateCreated;

                #region machine, source, details

                Payment.Machine = new Machine
                {
                    MachineID = AccessManager.MachineID
                };

                Payment.PaymentSource = PaymentSource.Third;

                // The customer source pairs the row's account number with the customer ID found by
                // the search.
                Payment.CustomerSource = new Customer { AccountNo = SelectedItem.UMSAccountNo, CustomerID = customerID };

                Payment.PaymentDetailType = PaymentDetailType.Other;

                #endregion

                #region RecurPayID

                // Resets RecurPayID to a new Payment's default so a value from an earlier import
                // on the shared object does not carry over. It is then set to the customer's
                // recurring payment when the service finds one.
                Payment.RecurPayID = new Payment().RecurPayID;
                var recurFound = RemoteObjects.Invoke<IPayment, RecurringPayment>(paymentSvc => paymentSvc.FetchRecurringPayment(Payment.CustomerSource));

                if (recurFound != null)
                {
                    Payment.RecurPayID = recurFound.RecurPayID;
                }
                #endregion

            }
            catch (Exception e)
            {
                this.ShowMessageBox(e.Message, "Gateway Reconciliation", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                throw;
            }

        }

        /// <summary>
        /// Runs the host's customer search with false as its last argument and returns the first
        /// row, or null when nothing matches or no table comes back.
        /// </summary>
        private DataRow DoSearch(string searchText, SearchType searchType)
        {
            ICUSIMDI nordabexMDI = AccessManager.CUSIMDI;
            DataRow firstRowFound = null;
            DataTable resultTable = nordabexMDI.UmsExtendedMethods.GetSearchResult(searchType, searchText, this.OwnerForm, false);
            if (resultTable != null)
            {
                firstRowFound = resultTable.Rows.Cast<DataRow>().FirstOrDefault();
            }

            return firstRowFound;
        }

        /// <summary>
        /// Returns true when the row looks like an eCheck. Soltera rows with a TenderType test for
        /// TenderType ACH; Converge rows with a TenderType test for TransactionType E-CHECK; all
        /// other rows test for TransactionType Check (Sale). Every comparison ignores case.
        /// </summary>
        private bool CheckPayMethod(GatewayTransaction selectedItem)
        {
            if (gatewayVendor == GatewayVendor.Soltera && string.IsNullOrEmpty(selectedItem.TenderType) == false)
            {
                return string.Equals(selectedItem.TenderType, "ACH",StringComparison.OrdinalIgnoreCase);
            }
            else if (gatewayVendor == GatewayVendor.Converge && string.IsNullOrEmpty(selectedItem.TenderType) == false)
            {
                return string.Equals(selectedItem.TransactionType, "E-CHECK",StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                return string.Equals(selectedItem.TransactionType, "Check (Sale)",StringComparison.OrdinalIgnoreCase);
            }
        }

        //For importing transactions, This method is used to select only the transaction in which ImportPaymentButton will be enabled.
        private bool CheckSelectedItem(GatewayTransaction selectedItem)
        {
            if (selectedItem.ReconcileStatus != "Gateway Only")
            {
                return false;
            }

            // Per-vendor import rules for gateway-only rows. Example: a GatewayVendor.Spreedly row
            // needs Result SUCCEEDED and a type of CHARGE or CARD_PRESENT, and vendors not listed
            // never qualify.
            switch (gatewayVendor)
            {
                case GatewayVendor.FirstData:
                    return string.Equals(selectedItem.Result, "settledSuccessfully",StringComparison.OrdinalIgnoreCase);
                case GatewayVendor.Payscape:
                    return string.Equals(selectedItem.TransactionType, "SALE",StringComparison.OrdinalIgnoreCase) || string.Equals(selectedItem.TransactionType, "Check (Sale)", StringComparison.OrdinalIgnoreCase);
                case GatewayVendor.Soltera:
                    return string.Equals(selectedItem.TransactionType, "SALE",StringComparison.OrdinalIgnoreCase);
                case GatewayVendor.Spreedly:
                    return string.Equals(selectedItem.Result, "SUCCEEDED",StringComparison.OrdinalIgnoreCase) && (string.Equals(selectedItem.TransactionType, "CHARGE",StringComparison.OrdinalIgnoreCase) || string.Equals(selectedItem.TransactionType, "CARD_PRESENT",StringComparison.OrdinalIgnoreCase));
                case GatewayVendor.Converge:
                    return string.Equals(selectedItem.Reference, "Success",StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        /// <summary>
        /// NSF and reversal both use CanReverse, so they are enabled for exactly the same rows.
        /// </summary>
        private bool CanDoNsfPaymentCommand(object arg)
        {
            return this.SelectedItem != null && this.CanReverse(this.SelectedItem);
        }

        /// <summary>
        /// Records an NSF against a payment already on file. The user picks the affected pay method
        /// details, the service prices the fee, and the NSF editor opens. The grid is refreshed in
        /// every case, including cancel and errors.
        /// </summary>
        private void DoNsfPaymentCommand(object obj)
        {
            if (CanDoNsfPaymentCommand(obj) == false)
                return;

            try
            {
                // CanReverse guarantees PayMasterID. A null UMSCustomerID or UMSLocationID below
                // throws from Value and ends in the message box.
                var payMasterId = this.SelectedItem.PayMasterID.Value;
                ModelCollection<PayMethodDetail> selectedNsfPayMethodDetails = null;
                using (var vm = new SelectNSFPayMethodsWindowViewModel())
                {
                    var paymentRecord = new PaymentRecord { PayMasterID = payMasterId };
                    vm.ActivePaymentRecord = new PaymentRecordViewModel(paymentRecord);
                    vm.PopulatePayMethodDetails();

                    using (var window = new SelectNSFPayMethodsWindow())
                    {
                        window.ViewModel = vm;
                        window.OwnerForm = this.OwnerForm;
                        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        var showDialogResult = window.ShowDialog();
                        // Only a true dialog result continues; cancelling returns, and the finally
                        // block still refreshes the grid.
                        if (showDialogResult.HasValue && showDialogResult.Value)
                        {
                            selectedNsfPayMethodDetails = new ModelCollection<PayMethodDetail>(vm.SelectedPayMethodDetails.Select(o => o.Model));
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                var dateCreated = this.SelectedItem.DateCreated;
                var company = new Company { CompanyID = AccessManager.CompanyID };
                var customer = new Customer
                {
                    CustomerID = this.SelectedItem.UMSCustomerID.Value,
                    AccountNo = this.SelectedItem.UMSAccountNo
                };
                var location = new Location { LocationID = this.SelectedItem.UMSLocationID.Value };

                var Parameters = new NsfFeeParameters
                {
                    NsfAccount = new Account
                    {
                        Company = company,
                        Customer = customer,
                        Location = location
                    },
                    NsfDetails = selectedNsfPayMethodDetails
                };
                var nsf = RemoteObjects.Invoke<ITransaction, NsfFee>(t => t.FetchNsfFee(Parameters));

                // The fee from FetchNsfFee is completed with the original payment's ID and date,
                // today's reversal date, and the chosen pay method details.
                nsf.PayMasterID = payMasterId;
                nsf.PaymentDate = dateCreated;
                nsf.ReversalDate = DateTime.Today;
                nsf.Comment = string.Empty;

                nsf.NsfPayMethodDetails = selectedNsfPayMethodDetails;

                // The editor also receives every pay method detail that ListPayMethodDetailsForNSF
                // returns for this payment, alongside the chosen ones.
                var detailsToProcess = RemoteObjects.Invoke<ITransaction, ModelCollection<PayMethodDetail>>
                                                            (t => t.ListPayMethodDetailsForNSF(payMasterId));

                var avm = new NsfFeeViewModel(nsf);
                avm.AllPaymentPayMethodDetails.AddRange(detailsToProcess.Select(o => new PayMethodDetailViewModel(o)));
                using (var vm = new EditNSFWindowViewModel())
                {
                    vm.OwnerForm = this.OwnerForm;
                    vm.ActiveNsfFee = avm;
                    vm.PopulatePaymentDetails();
                    vm.ShowEditPayMethodDetails = true;

                    using (var window = new EditNSFWindow())
                    {
                        window.ViewModel = vm;
                        window.OwnerForm = this.OwnerForm;
                        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        window.ShowDialog();
                        // Owner references are cleared after the dialog closes, before the window
                        // and then the view model are disposed.
                        window.OwnerForm = null;
                    }
                    vm.OwnerForm = null;
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex.Message, "Gateway Reconciliation", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                this.Search();
            }
        }

        /// <summary>
        /// Opens the reversal editor for the recorded payment behind the row, dated today. The grid
        /// is refreshed afterwards whether the reversal was saved, cancelled or failed; a null
        /// customer or location ID throws from Value into the catch.
        /// </summary>
        private void DoReversePaymentCommand(object obj)
        {
            if (CanDoReversePaymentCommand(obj) == false)
                return;

            try
            {
                var payMasterId = this.SelectedItem.PayMasterID.Value;
                var paymentDate = this.SelectedItem.DateCreated;

                var customer = new Customer { CustomerID = this.SelectedItem.UMSCustomerID.Value,
                    AccountNo = this.SelectedItem.UMSAccountNo };
                var location = new Location { LocationID = this.SelectedItem.UMSLocationID.Value };

                var reversal = new PaymentReversal
                {
                    ReversalCustomer = customer,
                    ReversalLocation = location,
                    PayMasterID = payMasterId,
                    PaymentDate = paymentDate,
                    ReversalDate = DateTime.Today,
                    Comment = string.Empty
                };
                var vm1 = new PaymentReversalViewModel(reversal);
                using (var vm = new EditReversalWindowViewModel())
                {
                    vm.OwnerForm = this.OwnerForm;
                    vm.ActivePaymentReversal = vm1;
                    vm.PopulatePaymentDetails();

                    using (var window = new EditReversalWindow())
                    {
                        window.ViewModel = vm;
                        window.OwnerForm = this.OwnerForm;
                        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        window.ShowDialog();
                        window.OwnerForm = null;
                    }
                    vm.OwnerForm = null;
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex.Message, "Gateway Reconciliation", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                this.Search();
            }
        }

        private bool CanDoReversePaymentCommand(object arg)
        {
            return this.SelectedItem != null && this.CanReverse(this.SelectedItem);
        }

        /// <summary>
        /// A row can be reversed or NSF'd when its payment is on file (PayMasterID set), it is
        /// marked UMSReversible, and its ReconcileStatus is exactly DECLINED/RETURNED or REFUNDED
        /// IN GATEWAY.
        /// </summary>
        private bool CanReverse(GatewayTransaction SelectedItem)
        {
            return (SelectedItem.ReconcileStatus == "DECLINED/RETURNED" &&
                            SelectedItem.PayMasterID != null && SelectedItem.UMSReversible) ||
                            (SelectedItem.ReconcileStatus == "REFUNDED IN GATEWAY" &&
                            SelectedItem.PayMasterID != null && SelectedItem.UMSReversible);
        }

        class GatewayTransactionComparer : IEqualityComparer<GatewayTransaction>
        {
            public bool Equals(GatewayTransaction x, GatewayTransaction y)
            {
                if (!String.IsNullOrEmpty(x.TransactionID) && !String.IsNullOrEmpty(y.TransactionID) && x.TransactionID == y.TransactionID && x.AuthorizedAmount == y.AuthorizedAmount)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }

            public int GetHashCode(GatewayTransaction obj)
            {
                return (obj.TransactionID.GetHashCode() & obj.AuthorizedAmount.GetHashCode());
            }
        }
        /// <summary>
        /// Deserialisation target for the relay server's payment-source-info response. Callers
        /// start from zero fees and UNINITIALIZED whenever no usable response arrives.
        /// </summary>
        private class PaymentSourceInfoDto
        {
            public decimal ServiceFee { get; set; }
            public decimal ServiceFeeTax { get; set; }

            public CorePayMethod PaymentMethod { get; set; }
        }
    }
}
