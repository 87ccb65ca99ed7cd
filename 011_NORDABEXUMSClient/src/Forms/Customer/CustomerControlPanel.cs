/*
 * Hosts one account's customer and location data in a tabbed panel of user controls and handles
 * the changes to account number, location number, bill group owner and web login that the panel's
 * info cards offer. The constructor finds the tab controls by reflection, hands each a
 * back-reference and subscribes to its request events, so a control asks the panel to repopulate
 * data, supply limits or sort tables rather than doing it itself. Setting dsCustomer or
 * dsComboBoxes pushes the new data set to every control. Each change action checks its Can
 * property, raises a busy flag so it cannot re-enter, shows a modal WPF window, and on success
 * patches the cached row and the lookup history.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Net.Http;
using System.Windows.Forms;
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.HelpProvider;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Controls.Common;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.Shared.Models;
using Nordabex.Ums.Security.Cryptography;
using NLog;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.Controllers.Payments;
using NORDABEX.UMS.Client.Common.Payments;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.Common.Windows;
using NORDABEX.UMS.Client.Common.Windows.Customer;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Controls.Customer;
using NORDABEX.UMS.Client.ViewModels.Locations;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public partial class CustomerControlPanel : ControlPanelBase
    {
        #region Fields/Enums/Ctor

        private readonly TripleDesCryptography objTripleEncrypt = new TripleDesCryptography();
        private readonly RecurringPaymentTokensController Controller = new RecurringPaymentTokensController();
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private CompanyStockOptionModel CompanyStockOptions;
        /// <summary>
        /// Static, so one cached blank data set is shared by every open panel; it is dropped
        /// whenever the company ID changes.
        /// </summary>
        private static DataSet BlankCustomerInfoDataSet;
        private AccessPermission StockCertificatePermissionLevel;
        private AccessPermission AuditTabPermissionLevel;
        /// <summary>
        /// Saved form modes, kept alongside the location-mode counterpart below.
        /// </summary>
        private FormMode enmCustModeBefore;
        private FormMode enmLocModeBefore;

        private IContainer components;
        internal NordabexTabControl tabControlPanel;
        internal NordabexTabPage tpgCustomer;
        internal NordabexTabPage tpgContacts;
        internal NordabexTabPage tpgLocation;
        internal NordabexTabPage tpgNotes;
        internal NordabexTabPage tpgOwner;
        internal NordabexTabPage tpgHistory;
        internal NordabexTabPage tpgUsage;
        internal NordabexTabPage tpgDemographics;
        internal NordabexTabPage tpgServiceOrder;
        internal NordabexTabPage tpgPaymentArrangements;
        internal NordabexTabPage tpgRecurringItems;
        internal NordabexTabPage tpgSpecialConditions;
        internal NordabexTabPage tpgStocks;
        internal NordabexTabPage tpgAudit;
        private NordabexHelpProvider nordabexHelpProvider1;
        internal CustomerControl CustomerControl;
        internal OwnerControl OwnerControl;
        internal LocationControl LocationControl;
        internal HistoryControl HistoryControl;
        internal UsageControl UsageControl;
        internal ServiceOrderControl ServiceOrderControl;
        internal ContactsControl ContactsControl;
        internal NotesControl NotesControl;
        internal DemographicsControl DemographicsControl;
        internal RecurringItemsControl RecurringItemsControl;
        internal CustomerArrangementsControl CustomerArrangementsControl;
        internal SpecialConditionsControl SpecialConditionsControl;
        internal StocksControl StocksControl;
        internal AuditControl AuditControl;

        /// <summary>
        /// Runs once per type, not per panel, so the company-change handler is subscribed a single
        /// time for all instances.
        /// </summary>
        static CustomerControlPanel()
        {
            CompanyOptions.CompanyIDChanged += CompanyOptions_CompanyIDChanged;
        }

        private static void CompanyOptions_CompanyIDChanged(object sender, EventArgs e)
        {
            // Clears the shared cache so a blank data set built while the previous company was
            // active is not kept.
            BlankCustomerInfoDataSet = null;
        }

        /// <summary>
        /// Lazily collects every instance field whose declared type passes TypeIs against
        /// ControlPanelUserControlBase; the internal tab control fields count as NonPublic to
        /// reflection.
        /// </summary>
        internal ControlPanelUserControlBase[] UserControls
        {
            get
            {
                // The array is cached only when at least one non-null control was found, so a call
                // before InitializeComponent returns null and is retried on the next access
                // instead of caching an empty result.
                if (_UserControls == null)
                {
                    var fi = GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                                      .Where(o => o.FieldType.TypeIs(typeof (ControlPanelUserControlBase)))
                                      .Select(o => o.GetValue(this) as ControlPanelUserControlBase)
                                      .Where(o => o != null)
                                      .ToArray();

                    if (fi.Length > 0)
                    {
                        _UserControls = fi;
                    }
                }
                return _UserControls;
            }
        }
        private ControlPanelUserControlBase[] _UserControls;

        internal DataSet dsCustomer
        {
            get { return _dsCustomer; }
            private set
            {
                // Reference comparison: assigning the same DataSet again does nothing, so child
                // controls are not re-fed identical data.
                if (_dsCustomer == value)
                {
                    return;
                }
                _dsCustomer = value;

                // Pushes the new data set to each control, including a null assignment.
                UserControls.ForEach(o => o.CustomerData = value);
            }
        }
        private DataSet _dsCustomer = new DataSet();

        internal DataSet dsComboBoxes
        {
            get { return _dsComboBoxes; }
            private set
            {
                if (_dsComboBoxes == value)
                {
                    return;
                }
                _dsComboBoxes = value;

                // Same fan-out as dsCustomer, but for the combo box lookup data.
                UserControls.ForEach(o => o.ComboBoxesData = value);
            }
        }
        private DataSet _dsComboBoxes;

        private DataTable dtbDemographics = new DataTable();
        private DataTable dtbDemographicVariances = new DataTable();
        private bool blnDisplayMoveInCustomer;
        private bool hasBeenWarnedAboutRemovingEmail { get; set; }

        /// <summary>
        /// Internal so child controls can test it while location data is being loaded.
        /// </summary>
        internal bool blnLocationDataLoading;

        internal bool IsPopulatingComboBoxes
        {
            get { return _IsPopulatingComboBoxes; }
            private set { _IsPopulatingComboBoxes = value; }
        }
        internal bool IsPopulatingCustomerInfo
        {
            get { return _IsPopulatingCustomerInfo; }
            private set { _IsPopulatingCustomerInfo = value; }
        }
        private bool _IsPopulatingComboBoxes;
        private bool _IsPopulatingCustomerInfo;

        private bool IsChangingAccountNo { get; set; }
        private bool IsChangingLocationNo { get; set; }
        private bool IsChangingBillGroupOwner { get; set; }
        private bool IsResettingWebLogin { get; set; }

        public bool CanChangeAccountNo
        {
            get
            {
                // Each test short-circuits, so the Rows check never runs when dsCustomer or its
                // Customer table is null.
                return !IsChangingAccountNo &&
                       !NORDABEXInit.AutoGenerateAccountNo &&
                       CustomerID > 0 &&
                       !string.IsNullOrEmpty(AccountNumber) &&
                       dsCustomer != null &&
                       dsCustomer.Tables["Customer"] != null &&
                       dsCustomer.Tables["Customer"].Rows.Count > 0 &&
                       AccessManager.GetPermission((int)NORDABEXFunctionType.EDIT_ACCOUNT_DETAILS_CANNOT_CHANGE_ACCT_LOCATION_NO) > (int)AccessPermission.CANNOT_ACCESS;
            }
        }

        /// <summary>
        /// Needs no permission check here; it only requires a loaded account and at least one row
        /// in the RegisteredWebUsers table.
        /// </summary>
        public bool CanResetWebLogin
        {
            get
            {
                return !IsResettingWebLogin &&
                       CustomerID > 0 &&
                       !string.IsNullOrEmpty(AccountNumber) &&
                       dsCustomer != null &&
                       dsCustomer.Tables["RegisteredWebUsers"] != null &&
                       dsCustomer.Tables["RegisteredWebUsers"].Rows.Count > 0;
            }
        }

        public bool CanChangeLocationNo
        {
            get
            {
                return !IsChangingLocationNo &&
                       !NORDABEXInit.AutoGenerateLocationNo &&
                       LocationID > 0 &&
                       !string.IsNullOrEmpty(LocationNumber) &&
                       dsCustomer != null &&
                       dsCustomer.Tables["CustomerLocation"] != null &&
                       dsCustomer.Tables["CustomerLocation"].Rows.Count > 0 &&
                       AccessManager.GetPermission((int)NORDABEXFunctionType.EDIT_ACCOUNT_DETAILS_CANNOT_CHANGE_LOCATION_NO) > (int)AccessPermission.CANNOT_ACCESS;
            }
        }

        /// <summary>
        /// Uses the same permission function as the location-number change but does not depend on
        /// AutoGenerateLocationNo.
        /// </summary>
        public bool CanChangeBillGroupOwner
        {
            get
            {
                return !IsChangingBillGroupOwner &&
                       LocationID > 0 &&
                       !string.IsNullOrEmpty(LocationNumber) &&
                       dsCustomer != null &&
                       dsCustomer.Tables["CustomerLocation"] != null &&
                       dsCustomer.Tables["CustomerLocation"].Rows.Count > 0 &&
                       AccessManager.GetPermission((int)NORDABEXFunctionType.EDIT_ACCOUNT_DETAILS_CANNOT_CHANGE_LOCATION_NO) > (int)AccessPermission.CANNOT_ACCESS;
            }
        }

        private CustomerControlPanel()
        {
            // InitializeComponent must run first: UserControls reads the control fields it
            // creates, and before it they are null and would be filtered out.
            InitializeComponent();

            tscControlPanel.ContentPanel.Controls.Add(tabControlPanel);

            // This first access fills the UserControls cache, so every control found here is the
            // set that later data assignments reach.
            UserControls.ForEach(o => AttachUserControl(o));
            LocationControl.RequestSetUpOwnerTab += LocationControl_RequestSetUpOwnerTab;
            ((System.Windows.FrameworkElement)ControlPanelCustomerInfoCardControl.Content).ContextMenu.Opened += ControlPanelCustomerInfoCardControl_ContextMenu_Opened;
            ((System.Windows.FrameworkElement)ControlPanelLocationInfoCardControl.Content).ContextMenu.Opened += ControlPanelLocationInfoCardControl_ContextMenu_Opened;
        }

        #endregion

        /// <summary>
        /// Returns null instead of a panel when the open-panel count is exactly nine, so callers
        /// must test the result before showing it.
        /// </summary>
        public static CustomerControlPanel CreateInstance()
        {
            if (ACPSizeManager.InstanceCount == 9)
            {
                MessageBox.Show(Globalization.GetMessage(ClientExceptionName.Maximum_number_of_ACP_is_nine),
                                "Maximum number of Account Control Panel forms open",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            return new CustomerControlPanel();
        }

        #region Set Parameters

        /// <summary>
        /// Gives the control a back-reference to this panel and routes its request events to the
        /// panel's handlers; null is rejected with ArgumentNullException.
        /// </summary>
        private void AttachUserControl(ControlPanelUserControlBase userControl)
        {
            if (userControl == null)
            {
                throw new ArgumentNullException("userControl");
            }

            userControl.CustomerControlPanel = this;
            userControl.RequestPopulateCustomerInfo += UserControl_RequestPopulateCustomerInfo;
            userControl.RequestPopulateUtilityInfo += UserControl_RequestPopulateUtilityInfo;
            userControl.RequestPopulateAccountLocationNotes += UserControl_RequestPopulateAccountLocationNotes;
            userControl.RequestLimitOptions += UserControl_RequestLimitOptions;
            userControl.RequestSortByTable += UserControl_RequestSortByTable;
            userControl.RequestOnLocationNumberLeave += UserControl_RequestOnLocationNumberLeave;
        }

        /// <summary>
        /// Undoes AttachUserControl in reverse: unsubscribes every request event, clears the
        /// back-reference and then disposes the control, so the panel owns each attached control's
        /// lifetime.
        /// </summary>
        private void DetachUserControl(ControlPanelUserControlBase userControl)
        {
            if (userControl == null)
            {
                throw new ArgumentNullException("userControl");
            }

            userControl.RequestLimitOptions -= UserControl_RequestLimitOptions;
            userControl.RequestSortByTable -= UserControl_RequestSortByTable;
            userControl.RequestOnLocationNumberLeave -= UserControl_RequestOnLocationNumberLeave;
            userControl.RequestPopulateCustomerInfo -= UserControl_RequestPopulateCustomerInfo;
            userControl.RequestPopulateUtilityInfo -= UserControl_RequestPopulateUtilityInfo;
            userControl.RequestPopulateAccountLocationNotes -= UserControl_RequestPopulateAccountLocationNotes;
            userControl.CustomerControlPanel = null;
            userControl.Dispose();
        }

        private void UserControl_RequestPopulateCustomerInfo(object sender, EventArgs e)
        {
            PopulateCustomerInfo();
        }

        private void UserControl_RequestPopulateUtilityInfo(object sender, EventArgs e)
        {
            PopulateUtilityInfo();
        }

        private void UserControl_RequestPopulateAccountLocationNotes(object sender, EventArgs e)
        {
            PopulateAccountLocationNotes();
        }

        /// <summary>
        /// Request/response through event args: the raising control reads e.Value after the event
        /// returns, so the result of GetLimits is handed back synchronously.
        /// </summary>
        private void UserControl_RequestLimitOptions(object sender, RequestEventArgs<DataSet> e)
        {
            e.Value = GetLimits();
        }

        /// <summary>
        /// Builds the sort table from the sort key and display text supplied by the control and
        /// returns it through e.Value.
        /// </summary>
        private void UserControl_RequestSortByTable(object sender, RequestSortByTableEventArgs e)
        {
            e.Value = CreateSortByTable(e.SortBy, e.DisplayText);
        }

        private void UserControl_RequestOnLocationNumberLeave(object sender, RequestOnLocationNumberLeaveEventArgs e)
        {
            // Only ever sets the flag to true; a leave without the request flag keeps whatever
            // value the panel already had.
            if (e.SetLocationNumberTextChangedFlag)
            {
                blnLocationNumberTextChanged = true;
            }

            OnLocationNumberLeave();
        }

        private void LocationControl_RequestSetUpOwnerTab(object sender, EventArgs<bool> e)
        {
            SetUpOwnerTab(e.Value);
        }

        /// <summary>
        /// Enable states are computed each time the menu opens, so they reflect the current data,
        /// permissions and any change already in progress.
        /// </summary>
        private void ControlPanelCustomerInfoCardControl_ContextMenu_Opened(object sender, System.Windows.RoutedEventArgs e)
        {
            ControlPanelCustomerInfoCardControl.ChangeAccountNoContextItem.IsEnabled = CanChangeAccountNo;
            ControlPanelCustomerInfoCardControl.ResetWebLogin.IsEnabled = CanResetWebLogin;
        }

        private void ControlPanelLocationInfoCardControl_ContextMenu_Opened(object sender, System.Windows.RoutedEventArgs e)
        {
            ControlPanelLocationInfoCardControl.ChangeLocationNoContextItem.IsEnabled = CanChangeLocationNo;
            ControlPanelLocationInfoCardControl.ChangeBillGroupOwnerContextItem.IsEnabled = CanChangeBillGroupOwner;
        }

        /// <summary>
        /// Base behaviour runs first, then the panel performs the change; the same order holds for
        /// the three overrides below.
        /// </summary>
        protected override void OnRequestChangeAccountNo()
        {
            base.OnRequestChangeAccountNo();
            ChangeAccountNo();
        }

        protected override void OnRequestChangeLocationNo()
        {
            base.OnRequestChangeLocationNo();
            ChangeLocationNo();
        }

        protected override void OnRequestChangeBillGroupOwner()
        {
            base.OnRequestChangeBillGroupOwner();
            ChangeBillGroupOwner();
        }

        protected override void OnRequestResetWebLogin()
        {
            base.OnRequestResetWebLogin();
            ResetWebLogin();
        }

        /// <summary>
        /// Opens the update-account window for the loaded account and, when it returns true, writes
        /// the number held in AccountHelper to the text box, the AccountNumber property, the cached
        /// Customer row and matching lookup history entries.
        /// </summary>
        private void ChangeAccountNo()
        {
            // Re-checks the guard because the action can be requested without the context menu
            // having been opened.
            if (!CanChangeAccountNo)
            {
                return;
            }

            // Set before any work so CanChangeAccountNo turns false and a second request cannot
            // start a parallel change.
            IsChangingAccountNo = true;

            // Safe to index row zero here because CanChangeAccountNo already required at least one
            // Customer row.
            var dsCustTable = dsCustomer.Tables["Customer"].Rows[0];
            try
            {
                var OldAccountNo = AccountNumber;

                var AccountHelper = new NORDABEX.UMS.Shared.Models.Customer
                {
                    CustomerID = CustomerID,
                    AccountNo = OldAccountNo,
                    RowVersion = dsCustTable.GetValue<byte[]>("Version_No"),
                };

                using (var viewModel = new UpdateAccountViewModel())
                {
                    viewModel.Customer = new CustomerViewModel(AccountHelper);

                    // The view model is primed inside a deferred-update scope, with the new number
                    // pre-filled with the current one so the window opens showing the existing
                    // value.
                    using (viewModel.Customer.DeferUpdate())
                    {
                        viewModel.Customer.IsChangingAccountNo = true;
                        viewModel.Customer.NewAccountNo = viewModel.Customer.AccountNo;
                    }

                    using (var window = new UpdateAccountWindow())
                    {
                        window.ViewModel = viewModel;
                        window.OwnerForm = this;
                        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                        // ShowDialog returns a nullable bool; only an explicit true counts as
                        // success, so a cancel or a null result leaves all cached data untouched.
                        if (window.ShowDialog() == true)
                        {
                            AccountTextBox.Text = AccountHelper.AccountNo;
                            AccountNumber = AccountHelper.AccountNo;

                            dsCustTable["AccountNo"] = AccountHelper.AccountNo;
                            // The cached version is replaced with AccountHelper's RowVersion, so
                            // later saves from this panel send that value rather than the one read
                            // before the dialog.
                            dsCustTable["Version_No"] = AccountHelper.RowVersion;

                            // ToArray takes a snapshot before entries are changed; string.Equals
                            // is ordinal and case-sensitive, so only entries with exactly the old
                            // number are renamed.
                            foreach (var item in AccountLookupHistory.AllItems.Where(o => o.Customer != null && string.Equals(o.Customer.AccountNo, OldAccountNo)).ToArray())
                            {
                                item.Customer.AccountNo = AccountHelper.AccountNo;
                            }
                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Cleared in finally so the action is available again after success, cancel or an
                // error inside the try.
                IsChangingAccountNo = false;
            }
        }

        /// <summary>
        /// Same flow as ChangeAccountNo applied to the loaded location: guard, busy flag, modal
        /// update window, then on true patch the text box, LocationNumber, the CustomerLocation row
        /// and lookup history.
        /// </summary>
        private void ChangeLocationNo()
        {
            if (!CanChangeLocationNo)
            {
                return;
            }

            IsChangingLocationNo = true;

            // Row zero exists because CanChangeLocationNo required rows in CustomerLocation.
            var dsLocationTable = dsCustomer.Tables["CustomerLocation"].Rows[0];
            try
            {
                var OldLocationNo = LocationNumber;

                var LocationHelper = new NORDABEX.UMS.Shared.Models.Location
                {
                    LocationID = LocationID,
                    LocationNo = OldLocationNo,
                    RowVersion = dsLocationTable.GetValue<byte[]>("Version_No"),
                };

                using (var viewModel = new UpdateAccountViewModel())
                {
                    // Only the Location side of the view model is set, which selects the
                    // location-number variant of the shared update window.
                    viewModel.Location = new LocationViewModel(LocationHelper);

                    using (viewModel.Location.DeferUpdate())
                    {
                        viewModel.Location.IsChangingLocationNo = true;
                        viewModel.Location.NewLocationNo = viewModel.Location.LocationNo;
                    }

                    using (var window = new UpdateAccountWindow())
                    {
                        window.ViewModel = viewModel;
                        window.OwnerForm = this;
                        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                        // As with the account number, only an explicit true result changes cached
                        // data.
                        if (window.ShowDialog() == true)
                        {
                            LocationTextBox.Text = LocationHelper.LocationNo;
                            LocationNumber = LocationHelper.LocationNo;

                            dsLocationTable["LocationNo"] = LocationHelper.LocationNo;
                            // Keeps the cached row version in step with the location model so the
                            // next save from this panel sends it.
                            dsLocationTable["Version_No"] = LocationHelper.RowVersion;

                            // Renames only history entries whose location number matches the old
                            // number exactly, working over a snapshot of the items.
                            foreach (var item in AccountLookupHistory.AllItems.Where(o => o.Location != null && string.Equals(o.Location.LocationNo, OldLocationNo)).ToArray())
                            {
                                item.Location.LocationNo = LocationHelper.LocationNo;
                            }
                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                IsChangingLocationNo = false;
            }
        }

        /// <summary>
        /// Opens the bill-group-owner editor for the current location; unlike the number changes it
        /// patches no cached row itself and instead repopulates both info cards afterwards.
        /// </summary>
        private void ChangeBillGroupOwner()
        {
            if (!CanChangeBillGroupOwner)
            {
                return;
            }

            IsChangingBillGroupOwner = true;

            try
            {
                using (var viewModel = new EditBillGroupOwnerViewModel())
                {
                    // The location ID is set before RefreshAsync is called, and the refresh is
                    // started before the window is shown.
                    viewModel.ActiveLocationID = LocationID;
                    viewModel.RefreshAsync();

                    using (var window = new EditBillGroupOwnerWindow())
                    {
                        window.ViewModel = viewModel;
                        window.OwnerForm = this;
                        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                        // The dialog result is not read; whatever the outcome, the finally block
                        // refreshes the panel.
                        window.ShowDialog();
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Clears the busy flag first so CanChangeBillGroupOwner is true again by the time
                // the info cards are repopulated.
                IsChangingBillGroupOwner = false;

                // Runs after success, cancel or a caught error alike, so the customer and location
                // cards are reloaded after every attempt.
                PopulateBaseCustomerInfo();
                PopulateBaseLocationInfo();
            }
        }

        #endregion
    }
}
