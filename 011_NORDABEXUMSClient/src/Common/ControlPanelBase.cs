/*
 * Base form of the customer and location control panel. It hosts a customer info card and a
 * location info card, routes their requests and text-box events to handlers, and drives account
 * and location lookups. A lookup goes through Search, which asks the remote common-utils service
 * for matches and returns them directly when there are zero or one, and otherwise opens the
 * interactive customer/location search. The typed Search overload stores a copy of the result and
 * hands it to the account or location search operation, depending on the search type. Each panel
 * registers with ACPSizeManager on construction and subscribes to static CompanyOptions and
 * ACPSizeManager events, which Dispose undoes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using NORDABEX.UMS.Client.Common.Controls.Customer;
using NORDABEX.UMS.Client.Common.Controls.Location;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.Common.ViewModels.Images;
using NORDABEX.UMS.Client.Controls.Common;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Esri.Shared;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;


namespace NORDABEX.UMS.Client.Common
{
    public partial class ControlPanelBase : NordabexBaseEditForm, ITransferSearch, ICustomerSearch, ISearch
    {
        /// <summary>
        /// Account lookup history view model. The constructor subscribes to its collection, filter
        /// and selection events, and a company ID change clears it.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<AccountViewModel> _AccountLookupHistory;

        private bool IsSettingAccountLookupHistoryItem;

        DataTable dtbSearchResult = new DataTable();
        /// <summary>
        /// Copy of the latest account-type search result (Name, phone, SSN, DL or
        /// NordabexLocationID), stored just before AccountNoSearchOperation runs.
        /// </summary>
        private DataTable dtbCustomerSearchResult;
        /// <summary>
        /// Latest location-type search result, set by the typed Search and by OnRequestViewLocation
        /// just before LocationNumberSearchOperation runs.
        /// </summary>
        private DataTable dtbLocationSearchResult;

        public string strPropertyID;

        public bool blnCntxChangeAccountNo = false;
        public bool blnCntxChangeLocationNo = false;

        private int currentReadSequence;
        private int currentRouteID;

        private bool fromNextOrPrevButton = false;

        private int intCustomerID;
        private int intLocationID;
        private int intPropertyID;

        private int intCustomerMode = 0; // 0->new customer, 1-> new location having old customer, 2-> old customer old location

        private int intLocationMode = 0;

        private string strAccountNumber = string.Empty;
        private string strLocationNumber = string.Empty;
        private string strCustName = string.Empty;

        private string strCaption = string.Empty;

        protected bool blnAccountNumberTextChanged;

        protected bool blnLocationNumberTextChanged;

        private ControlPanelOperation intOperation = ControlPanelOperation.CustomerLocation;

        private bool blnCustomerMaintenanceOpen;
        private bool blnLocationMaintenanceOpen;

        private bool blnCanCreateCustomerLocation;

        private bool blnIsFromWizard;

        private bool blnAccountNoLeaving;

        private bool blnLocationNoLeaving;

        private bool blnIsPayment;

        private bool IsPreLoading;
        private bool HasPreloadedLocationTemplates;

        private bool HasLoadedOnce;
        private bool blnSortByRouteReadSequence;
        private readonly ImageRibbonViewModel AccountImageRibbonViewModel;
        private readonly ImageRibbonViewModel LocationImageRibbonViewModel;

        public bool isLocationActive = false;

        bool _defaultToLastSearch;

        private bool _isResizing;
        private bool _isResumedForResize;
        private bool _hasEndedACPInstance;
        private Size _minimumSize;
        private EsriConfiguration _esriConfiguration;

        protected Dictionary<string, string> changedInfo = new Dictionary<string, string>();

        private IContainer components;
        private FormElementHost _CustomerInfoPaneElementHost;
        private ControlPanelCustomerInfoCardControl _ControlPanelCustomerInfoCardControl;
        private FormElementHost _LocationInfoPaneElementHost;
        private ControlPanelLocationInfoCardControl _ControlPanelLocationInfoCardControl;
        protected internal CustomerBasicInfoControl CustomerBasicInfoControl;
        protected internal LocationBasicInfoControl LocationBasicInfoControl;
        private NordabexToolStrip tsCommands;
        internal NordabexToolStripSplitButton tsbBack;
        internal NordabexToolStripButton tsbRefresh;
        internal NordabexToolStripButton tsbPayment;
        internal NordabexToolStripButton tsbMiscFee;
        internal NordabexToolStripButton tsbProcessBill;
        internal NordabexToolStripButton tsbTransfer;
        internal NordabexToolStripButton tsbScheduleFinal;
        internal NordabexToolStripButton tsbClear;
        internal NordabexToolStripButton tsbSave;
        private ToolStripSeparator tssSave;
        internal NordabexToolStripContainer tscControlPanel;
        private NordabexToolStripDropDownButton tsdAdd;
        internal NordabexToolStripMenuItem tsmAddCustomer;
        internal NordabexToolStripMenuItem tsmAddLocation;
        internal NordabexToolStripMenuItem tsmDeleteCustomer;
        internal NordabexToolStripMenuItem tsmDeleteLocation;
        internal NordabexToolStripMenuItem tsdApplyLocationTemplate;
        internal NordabexToolStripMenuItem tsmManageLocationTemplates;
        internal NordabexToolStripMenuItem tsmCreateLocationTemplate;
        private NordabexToolStripDropDownButton tsdMove;
        internal NordabexToolStripMenuItem tsmMoveInCust;
        internal NordabexToolStripMenuItem tsmMoveOut;
        internal NordabexToolStripMenuItem tsmCancelMoveIn;
        private NordabexToolStripDropDownButton tsdSize;
        private NordabexToolStripMenuItem tsmIncrease;
        private NordabexToolStripMenuItem tsmDecrease;
        private NordabexToolStripMenuItem tsmFitToScreen;
        private ToolStripSeparator tssAdd;
        private ToolStripSeparator tssTrans;
        private NordabexTableLayoutPanel _custLocInfoPanel;
        private NordabexTableLayoutPanel _mainPanel;

        public event AccountOrLocationNumberChangedHandler AccountOrLocationNumberChanged;
        public event EventHandler AccountBalanceChanged;
        public event EventHandler IsBudgetBillChanged;
        public event EventHandler UtilityStatusChanged;

        #region Properties

        /// <summary>
        /// With _defaultToLastSearch on, a search is allowed only when the box text differs from
        /// the current AccountNumber, so re-entering the loaded account does not search again; for
        /// example, box "00123" with AccountNumber "00123" gives false. With the option off it is
        /// true. A missing text box yields null, which counts as different unless AccountNumber is
        /// null too.
        /// </summary>
        bool _canSearchAccountNoText
        {
            get
            {
                if (_defaultToLastSearch)
                {
                    return AccountNoTextBox?.Text != AccountNumber;
                }
                return true;
            }
        }

        /// <summary>
        /// Same rule as _canSearchAccountNoText, applied to the location box and LocationNumber.
        /// </summary>
        bool _canSearchLocationNoText
        {
            get
            {
                if (_defaultToLastSearch)
                {
                    return LocationNoTextBox?.Text != LocationNumber;
                }
                return true;
            }
        }

        /// <summary>
        /// Fit to screen stays enabled unless the panel already has the maximized ACP size and its
        /// Size equals the maximized window size; if either one differs, it is enabled.
        /// </summary>
        bool _canEnableFitToScreen => ACPSize != ACPSizeManager.MaximizedACPSize ||
                                      ACPSizeManager.MaximizedWindowSize != Size;

        /// <summary>
        /// Chosen in the constructor before InitializeComponent runs; only this class can set it.
        /// </summary>
        protected NORDABEX.UMS.Client.Settings.ACPSize ACPSize { get; private set; }

        #endregion
        public ControlPanelBase()
        {
            // Registers this panel with ACPSizeManager; Dispose ends the instance again unless
            // _hasEndedACPInstance is already set.
            ACPSizeManager.IsStartingACPInstance();
            // Read before InitializeComponent, so it holds the base form's minimum size rather
            // than any value set during initialization.
            _minimumSize = base.MinimumSize;
            // When fit-to-screen is on, the panel starts at the maximized size instead of the
            // stored ACP size.
            ACPSize = ACPSizeManager.FitToScreen ? ACPSizeManager.MaximizedACPSize : ACPSizeManager.ACPSize;
            InitializeComponent();

            _AccountLookupHistory = new BindingListFilterConditionsViewModel<AccountViewModel>();

            _AccountLookupHistory.AllItemsCollectionChanged += AccountLookupHistory_AllItemsCollectionChanged;
            _AccountLookupHistory.FilterApplied += AccountLookupHistory_FilterApplied;
            _AccountLookupHistory.SelectedItemChanging += AccountLookupHistory_SelectedItemChanging;
            _AccountLookupHistory.SelectedItemChanged += AccountLookupHistory_SelectedItemChanged;


            tsbBack.Enabled = false;

            AccountImageRibbonViewModel = new ImageRibbonViewModel();
            LocationImageRibbonViewModel = new ImageRibbonViewModel();

            // The customer card goes into its element host and its account text box and request
            // events are routed to this form. Its image ribbon gets a view model of its own, and
            // AccountNoTextBox is pointed at the card's box, so the form reads and writes the
            // account number there.
            _ControlPanelCustomerInfoCardControl = new ControlPanelCustomerInfoCardControl();
            _CustomerInfoPaneElementHost.Child = _ControlPanelCustomerInfoCardControl;
            ControlPanelCustomerInfoCardControl.AccountTextBox.TextChanged += AccountTextBox_TextChanged;
            ControlPanelCustomerInfoCardControl.AccountTextBox.LostFocus += AccountTextBox_LostFocus;
            ControlPanelCustomerInfoCardControl.RequestCustomerSearch += ControlPanelCustomerInfoCardControl_RequestCustomerSearch;
            ControlPanelCustomerInfoCardControl.RequestChangeAccountNo += ControlPanelCustomerInfoCardControl_RequestChangeAccountNo;
            ControlPanelCustomerInfoCardControl.RequestNextCustomer += ControlPanelCustomerInfoCardControl_RequestNextCustomer;
            ControlPanelCustomerInfoCardControl.RequestPreviousCustomer += ControlPanelCustomerInfoCardControl_RequestPreviousCustomer;
            ControlPanelCustomerInfoCardControl.RequestResetWebLogin += ControlPanelCustomerInfoCardControl_RequestResetWebLogin;
            ControlPanelCustomerInfoCardControl.ImageRibbonControl.DataContext = AccountImageRibbonViewModel;
            AccountNoTextBox = ControlPanelCustomerInfoCardControl.AccountTextBox;

            // The location card is wired the same way, with extra requests for changing the bill
            // group owner and for mapping, and LocationNoTextBox points at its text box.
            _ControlPanelLocationInfoCardControl = new ControlPanelLocationInfoCardControl();
            _LocationInfoPaneElementHost.Child = _ControlPanelLocationInfoCardControl;
            ControlPanelLocationInfoCardControl.LocationTextBox.TextChanged += LocationTextBox_TextChanged;
            ControlPanelLocationInfoCardControl.LocationTextBox.LostFocus += LocationTextBox_LostFocus;
            ControlPanelLocationInfoCardControl.RequestLocationSearch += ControlPanelLocationInfoCardControl_RequestLocationSearch;
            ControlPanelLocationInfoCardControl.RequestChangeLocationNo += ControlPanelLocationInfoCardControl_RequestChangeLocationNo;
            ControlPanelLocationInfoCardControl.RequestChangeBillGroupOwner += ControlPanelLocationInfoCardControl_RequestChangeBillGroupOwner;
            ControlPanelLocationInfoCardControl.RequestNextLocation += ControlPanelLocationInfoCardControl_RequestNextLocation;
            ControlPanelLocationInfoCardControl.RequestPreviousLocation += ControlPanelLocationInfoCardControl_RequestPreviousLocation;
            ControlPanelLocationInfoCardControl.RequestMapLocation += ControlPanelLocationInfoCardControl_RequestMapLocation;
            ControlPanelLocationInfoCardControl.ImageRibbonControl.DataContext = LocationImageRibbonViewModel;
            LocationNoTextBox = ControlPanelLocationInfoCardControl.LocationTextBox;

            Text = Properties.Resources.ControlPanelBase_CustomerControlPanel;

            SetInfoCardsTitleFontSize();

            // Balance, budget bill and utility status changes from the basic info control are
            // re-raised as this form's own events.
            CustomerBasicInfoControl.AccountBalanceChanged += CustomerBasicInfoControl_AccountBalanceChanged;
            CustomerBasicInfoControl.IsBudgetBillChanged += CustomerBasicInfoControl_IsBudgetBillChanged;
            CustomerBasicInfoControl.UtilityStatusChanged += CustomerBasicInfoControl_UtilityStatusChanged;

            // Static event; Dispose removes this subscription and the ACPSizeManager one below.
            CompanyOptions.CompanyIDChanged += CompanyOptions_CompanyIDChanged;
            // The initial sort setting is read from the current company options.
            SortByRouteReadSequence = CompanyOptions.Instance.WillSortByRouteReadSequence;

            addCustomerClicked = false;
            addLocationClicked = false;

            // A negative padding equal to the icon width, e.g. -16 for a 16-pixel icon, shifts the
            // error icon back by its whole width.
            eprValidate.ErrorIconPadding = -eprValidate.Icon.Width;
            ACPSizeManager.MaximizedSizeChanged += OnMaximizedSizeChanged;

            // The Esri configuration is fetched once, at construction.
            _esriConfiguration = GetEsriConfiguration();
        }

        #region Control Panel base functions
        /// <summary>
        /// Returns the match table or null. With LoadSearchForm false, the remote
        /// ListCustomerLocations query runs first and its table is returned as is when it has zero
        /// or one row. With LoadSearchForm true, a null result or two or more rows,
        /// Utilities.SearchCustomerLocation is shown with this form as owner and its choice is
        /// returned, or null if it gives none. Errors are shown in a message box and give null.
        /// </summary>
        public virtual DataTable Search(string searchText, NORDABEX.UMS.Shared.Models.Search.SearchType searchType, bool LoadSearchForm)
        {
            try
            {
                // This local hides the dtbSearchResult field, so the field is not changed by a
                // search.
                DataTable dtbSearchResult = null;

                if (!LoadSearchForm)
                {
                    // The filter uses the current user and company from NORDABEXInit;
                    // WildcardSearchID and LimitResults are passed with these fixed values.
                    CustomerLocationSearchCriterion Criterion = new CustomerLocationSearchCriterion()
                    {
                        FilterText = searchText,
                        FilterBy = searchType,
                        WildcardSearchID = 2,
                        UserID = NORDABEXInit.UserIDNo,
                        CompanyID = NORDABEXInit.CompanyID,
                        LimitResults = 0
                    };

                    // The service result is turned into a DataTable inside the remote call.
                    dtbSearchResult = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, DataTable>(obj => obj.ListCustomerLocations(Criterion).ToDataTable());
                }

                // Example: one match is returned straight away, while three matches fall through
                // to the interactive search.
                if (dtbSearchResult != null && dtbSearchResult.Rows.Count <= 1)
                {
                    return dtbSearchResult;
                }

                CustomerLocationResult customerLocationResult = Utilities.SearchCustomerLocation(searchType, searchText, this);

                if (customerLocationResult != null)
                {
                    return customerLocationResult.ToDataTable();
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                // FacadeException messages are shown as they are; other exceptions are worded
                // through CustomMessage.Get.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return null;
        }

        /// <summary>
        /// Runs a search without forcing the search form and routes a non-empty result by search
        /// type: account-type searches feed AccountNoSearchOperation and location-type searches
        /// feed LocationNumberSearchOperation. An empty table shows a not-found message. A null
        /// result, or a type listed in neither group, does nothing.
        /// </summary>
        public void Search(NORDABEX.UMS.Shared.Models.Search.SearchType enmSearchType, string searchValue)
        {
            try
            {
                DataTable dt = Search(searchValue, enmSearchType, false);

                if (dt != null)
                {
                    switch (enmSearchType)
                    {
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.Name:
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.HomePhone:
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.DayPhone:
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.SSN:
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.DL:
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.NordabexLocationID:
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // DataTable.Copy gives a separate table with the same structure
                                // and rows, so the stored result is independent of the one Search
                                // returned.
                                dtbCustomerSearchResult = dt.Copy();
                                AccountNoSearchOperation();
                            }
                            else
                            {
                                MessageBox.Show(this, "No Customer exists with furnished details", Properties.Resources.ControlPanelBase_CustomerControlPanel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            break;

                        case NORDABEX.UMS.Shared.Models.Search.SearchType.Meter:
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.Address:
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.Document:
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.Service:
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.SDD:
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.BillAddress:
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.MailAddress:
                        case NORDABEX.UMS.Shared.Models.Search.SearchType.LocationNo:
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                dtbLocationSearchResult = dt.Copy();
                                LocationNumberSearchOperation();
                            }
                            else
                            {
                                MessageBox.Show(this, "No Location exists with furnished details", Properties.Resources.ControlPanelBase_CustomerControlPanel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            break;
                    }
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Properties.Resources.ControlPanelBase_CustomerControlPanel, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Properties.Resources.ControlPanelBase_CustomerControlPanel, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Acts only when CustomerMode is 1: it clears customer, account and location info and the
        /// image ribbons, and sets LocationMode to 0. Any other mode does nothing here.
        /// </summary>
        public virtual void CreateCustomer()
        {
            if (CustomerMode == 1)
            {
                ClearCustomerInfo();
                ClearAccountInfo();
                ClearLocationInfo();
                ClearImageRibbons();
                LocationMode = 0;
            }
        }

        /// <summary>
        /// Mirror of CreateCustomer: only when LocationMode is 1 does it clear the same info, and
        /// it then sets CustomerMode to 0.
        /// </summary>
        public virtual void CreateLocation()
        {
            if (LocationMode == 1)
            {
                ClearCustomerInfo();
                ClearAccountInfo();
                ClearLocationInfo();
                ClearImageRibbons();
                CustomerMode = 0;
            }
        }

        /// <summary>
        /// Empty hook for derived panels to override.
        /// </summary>
        public virtual void ResetModes()
        {

        }

        /// <summary>
        /// Centres the panel in the MDI client area, clamped at zero so a panel larger than the
        /// client sits at the top or left edge. Example: client width 1000 and panel width 600 give
        /// X = 200, while panel width 1200 gives -100, clamped to 0. Layout resumes without forcing
        /// an immediate layout pass.
        /// </summary>
        public void CenterForm()
        {
            SuspendLayout();

            Location = new Point
            {
                X = Math.Max((ACPSizeManager.MdiClientSize.Width - Width) / 2, 0),
                Y = Math.Max((ACPSizeManager.MdiClientSize.Height - Height) / 2, 0)
            };

            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The size menu click handlers and the toolbar paint handler are detached, each
                // after a null check.
                if (tsmIncrease != null)
                {
                    tsmIncrease.Click -= TsmIncreaseSize_Click;
                }

                if (tsmDecrease != null)
                {
                    tsmDecrease.Click -= TsmDecreaseSize_Click;
                }

                if (tsmFitToScreen != null)
                {
                    tsmFitToScreen.Click -= TsmFitToScreen_Click;
                }

                if (tsCommands != null)
                {
                    tsCommands.Paint -= TsCommands_Paint;
                }
                tscControlPanel.Dispose();
                // CompanyOptions and ACPSizeManager are static, so without these unsubscribes they
                // would keep this disposed form alive and keep calling it; a panel disposed without
                // being closed never reaches OnFormClosed.
                CompanyOptions.CompanyIDChanged -= CompanyOptions_CompanyIDChanged;
                ACPSizeManager.MaximizedSizeChanged -= OnMaximizedSizeChanged;
                // Such a panel was counted when it was made, so it is uncounted here.
                if (!_hasEndedACPInstance)
                    ACPSizeManager.IsEndingACPInstance();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The static company event can reach a panel that is already disposed, so that case
        /// returns early. Otherwise the account lookup history is cleared whenever the company ID
        /// changes.
        /// </summary>
        private void CompanyOptions_CompanyIDChanged(object sender, EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            ClearAccountLookupHistory();
        }

        /// <summary>
        /// This handler and the next two forward the basic info control's events through this
        /// form's own events, so listeners subscribe to the panel rather than to the control.
        /// </summary>
        private void CustomerBasicInfoControl_AccountBalanceChanged(object sender, EventArgs e)
        {
            this.RaiseEvent(AccountBalanceChanged);
        }

        private void CustomerBasicInfoControl_IsBudgetBillChanged(object sender, EventArgs e)
        {
            this.RaiseEvent(IsBudgetBillChanged);
        }

        private void CustomerBasicInfoControl_UtilityStatusChanged(object sender, EventArgs e)
        {
            this.RaiseEvent(UtilityStatusChanged);
        }

        #endregion

        #region Link to Account Information

        /// <summary>
        /// Subscribes to the view model's request to view a location, and DetachCustomerInfo is the
        /// matching removal. A null view model throws.
        /// </summary>
        private void AttachCustomerInfo(ControlPanelCustomerInfoViewModel customerInfo)
        {
            if (customerInfo == null)
                throw new ArgumentNullException(nameof(customerInfo));

            customerInfo.RequestViewLocation += CustomerInfo_RequestViewLocation;
        }

        /// <summary>
        /// Removes the subscription and disposes the view model, so the caller must not use it
        /// after detaching.
        /// </summary>
        private void DetachCustomerInfo(ControlPanelCustomerInfoViewModel customerInfo)
        {
            if (customerInfo == null)
                throw new ArgumentNullException(nameof(customerInfo));

            customerInfo.RequestViewLocation -= CustomerInfo_RequestViewLocation;

            customerInfo.Dispose();
        }

        /// <summary>
        /// Unwraps the event value and passes the location owner to the overridable handler.
        /// </summary>
        private void CustomerInfo_RequestViewLocation(object sender, NORDABEX.UMS.SDK.Common.EventArgs<NORDABEX.UMS.Client.ViewModels.Locations.LocationOwnerViewModel> e)
        {
            OnRequestViewLocation(e.Value);
        }

        /// <summary>
        /// Needs a location with a non-zero ID and a number; otherwise it throws before any search.
        /// The number is padded with leading zeros to NORDABEXInit.LocationNoLength (e.g. "123"
        /// with length 6 becomes "000123"), searched as a LocationNo, stored in
        /// dtbLocationSearchResult and passed to LocationNumberSearchOperation. Errors from the
        /// search or from that operation are shown in a message box.
        /// </summary>
        protected virtual void OnRequestViewLocation(NORDABEX.UMS.Client.ViewModels.Locations.LocationOwnerViewModel locationOwner)
        {
            if (locationOwner == null)
                throw new ArgumentNullException(nameof(locationOwner));

            if (locationOwner.LocationID == 0 ||
                string.IsNullOrEmpty(locationOwner.LocationNo))
                throw new ArgumentException("No location specified.");

            try
            {
                dtbLocationSearchResult = Search(locationOwner.LocationNo.PadLeft(NORDABEXInit.LocationNoLength, '0'), NORDABEX.UMS.Shared.Models.Search.SearchType.LocationNo, false);
                LocationNumberSearchOperation();
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will update the customer info cards with relevant information of the selected account.
        /// </summary>
        protected void PopulateBaseCustomerInfo()
        {
            ControlPanelCustomerInfoViewModel customerInfo = null;

            try
            {
                // When the card data has a customer, the form text is refreshed, CustomerMode
                // becomes 2, the display name is stored and the change-account-number flag is
                // cleared. Otherwise the name is emptied and CustomerMode is set to 0.
                customerInfo = RequestCustomerInfoCardData();

                if (customerInfo != null && customerInfo.Customer != null)
                {
                    RequestCustomFormText();

                    CustomerMode = 2;
                    CustomerName = customerInfo.Customer.DisplayName;
                    blnCntxChangeAccountNo = false;
                }
                else
                {
                    CustomerName = string.Empty;
                    CustomerMode = 0;
                }
            }
            finally
            {
                // CustomerInfo is assigned even when a call above throws; if
                // RequestCustomerInfoCardData throws, CustomerInfo becomes null and the exception
                // still propagates.
                CustomerInfo = customerInfo;
            }
        }
        #endregion
    }
}
