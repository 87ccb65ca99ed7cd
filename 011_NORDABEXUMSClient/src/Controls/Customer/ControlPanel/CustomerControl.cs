/*
 * Builds the customer control panel: designer code creates the child controls, and the constructor
 * then finishes their setup. Outside the Visual Studio designer it creates a Triple DES helper,
 * hooks the documents grid's data-source change, and starts the mail button and the account status
 * controls off. It sets labels, tab indexes, tags and length limits on the four masked text groups
 * for tax ID, SSN, driver's license and bank account numbers. It then creates the account options
 * and custom field view models, each just before the matching Initialize method runs. Report forms
 * are created lazily through the ReportBase property, which reuses one instance until it is
 * replaced.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Accounts;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public partial class CustomerControl : ControlPanelUserControlBase
    {
        // Data encryption component object for encrypting/decrypting sensitive data
        private Nordabex.Ums.Security.Cryptography.TripleDesCryptography objTripleEncrypt;

        // DocMgmtProvider involvement
        private NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders.IDocMgmtProvider _companyDocMgmtProvider;

        /// <summary>
        /// Client-side document management provider, kept alongside the company-level provider held
        /// in _companyDocMgmtProvider.
        /// </summary>
        private NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders.IDocMgmtProviderClient documentManagementProvider;

        // Can't load the documents management control.
        private const string MSG_UNABLE_LOAD_CLIENT_DOCMGMTPROVIDER_CONTROL =
            "MSG_UNABLE_LOAD_CLIENT_DOCMGMTPROVIDER_CONTROL";

        /// <summary>
        /// Readonly, so it can only be assigned in the constructor, where it is created before
        /// InitializeDeferredCharges runs.
        /// </summary>
        private readonly NORDABEX.UMS.Client.Common.ViewModels.Accounts.AccountOptViewModel AccountOptViewModel;

        /// <summary>
        /// Readonly and set once in the constructor for the Customer custom field table, just
        /// before InitializeCustomFields is called.
        /// </summary>
        private readonly EditCustomFieldsViewModel CustomFieldsViewModel;

        /// <summary>
        /// Backing field for ReportBase; it stays null until the first read of that property.
        /// </summary>
        private NordabexReportBaseForm objReportBase;

        /// <summary>
        /// Report filter data set; nothing in this part of the class reads or assigns it.
        /// </summary>
        private System.Data.DataSet dsReportFilter;

        /// <summary>
        /// Designer-managed container for components that InitializeComponent registers.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAccountStatusID;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpMessageCenter;
        private NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl tabCustomerInfo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCBSWCustID;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsBankrupt;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsPublic;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgSpousename;
        private NORDABEX.UMS.FWK.UI.NordabexPanelEx pnlBudgetBill;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPersonSfx;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPersonMName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCustomerTypeID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPersonFName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgTitleID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPersonLName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBusinessName;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblDateStatusAssigned;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblDateStatusAssigned2;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblIsBudgetBill;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdAccountNotes;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdAccountMessages;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgCustAddress;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgCustPersonalInfo;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgCustAutoPayment;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgCustCodes;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgCustDocuments;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnLaunchMailClient;
        private NORDABEX.UMS.FWK.UI.TextBox.StringTextBox txtCustomerAdrs4;
        private NORDABEX.UMS.FWK.UI.TextBox.StringTextBox txtCustomerAdrs3;
        private NORDABEX.UMS.FWK.UI.TextBox.StringTextBox txtCustomerAdrs2;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgEmailAdrs;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCountyID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCountryID;
        private NORDABEX.UMS.Client.Common.AddNewButton btnCustCntryLookup;
        private NORDABEX.UMS.Client.Common.AddNewButton btnCustStateLookup;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgZIPCode;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCustomerCity;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgStateID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCustomerAdrs1;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCareOf;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblPhoneNos;
        private NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox lstPhoneNos;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsPrimary;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAdrsTypeID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn tbgCustomerPhone;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgGeoCode;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton imgGeoCode;
        private System.Windows.Forms.ContextMenuStrip cntxCustAddress;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnResetLogin;
        /// <summary>
        /// Masked group for the business tax ID; the constructor sets its label, name, tab index
        /// 100, tag and 25-character limit.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp ltgBusinessTaxNoString;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpPersonDOB;
        /// <summary>
        /// Masked group for the social security number; the constructor sets tab index 110 and a
        /// 25-character limit.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp ltgPersonSSNString;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPersonDLStateID;
        /// <summary>
        /// Masked group for the driver's license number, given tab index 100 and a 25-character
        /// limit in the constructor.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp ltgPersonDLNoString;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgMaxAmt;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgEnrollDate;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeCreditBalCust;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkWillPrenotify;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPayMethodID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgRecurringPayOptionID;
        /// <summary>
        /// Internal rather than private, so other types in the same assembly can reach this combo,
        /// as with lcgBankID and ltgDraftAccountNoString.
        /// </summary>
        internal NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgDraftTypeID;
        internal NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBankID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNameOnAccount;
        /// <summary>
        /// Bank account number group; unlike the other three masked groups, the constructor makes
        /// it mandatory and alphanumeric-only.
        /// </summary>
        internal NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp ltgDraftAccountNoString;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnConfigureRecurringPaymentToken;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPrintRecurringCCPayment;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPrintRecurringBankDraft;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdCustomerUDC;
        private CustomerDocumentsGridControl grdCustomerDocuments;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgDeferredCharges;
        /// <summary>
        /// Host control for the deferred charges view set up by InitializeDeferredCharges.
        /// </summary>
        private FormElementHost ctlDeferredCharges;
        /// <summary>
        /// Host control for the custom fields view set up by InitializeCustomFields.
        /// </summary>
        private FormElementHost ctlCustomFields;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnNewBankCode;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkNoPayments;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _mainPanel;
        private CustomerInfoControl _customerInfoPanel;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _dateAssignedPanel;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _messageCenterPanel;
        private AddressTabControl _customerAddressTabPanel;
        private PersonalInfoTabControl _customerPersonalInfoTabPanel;
        private AutoPaymentTabControl _customerAutoPaymentTabPanel;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _customerCodesTabPanel;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _documentsTabPanel;
        private NORDABEX.UMS.FWK.UI.NordabexPanelEx _documentsProviderControlPanel;

        #region Local Variables

        /// <summary>
        /// Member that holds the datatable to bind to the grid containing CUSTOMER COUNTRY
        /// </summary>
        private System.Data.DataTable dtbCustCountry;

        /// <summary>
        /// Member that holds the datatable to bind to the grid containing Customer DL State
        /// </summary>
        private System.Data.DataTable dtbCustDlState;

        /// <summary>
        /// Member that holds the datatable to bind to the grid containing CUSTOMER STATES
        /// </summary>
        private System.Data.DataTable dtbCustState;

        /// <summary>
        /// Member that holds the datatable to bind to the grid containing CUSTOMER STATE COUNTY
        /// </summary>
        private System.Data.DataTable dtbCustStateCounty;

        /// <summary>
        /// Member that holds the value identifying the CUSTOMER PAYMENT METHOD
        /// associated with the currently selected record if any
        /// </summary>
        private int intCustPayMethodID;

        /// <summary>
        /// Member that holds the STATUSID of the CUSTOMER
        /// </summary>
        private int intAccountStatusID;

        /// <summary>
        /// Member that holds the customer location ID
        /// </summary>
        private int intCustomerLocationID;

        /// <summary>
        /// Member that holds the previous customer address position
        /// </summary>
        private int intPrevCustAdrsPosition;

        /// <summary>
        /// Member to hold the current phoneNumber count
        /// </summary>
        private int phoneNumberCount;

        /// <summary>
        /// CurrencyManager to manage the customer's address tab
        /// </summary>
        private CurrencyManager cmgrCustAdrsTab;

        /// <summary>
        /// CurrencyManager to manage the customer's address
        /// </summary>
        private CurrencyManager cmgrCustAdrs;

        /// <summary>
        /// DataRowView that holds the current value of the customer's address
        /// </summary>
        private DataRowView drvCustAdrs;

        /// <summary>
        /// TabPage for the customer custom fields.
        /// </summary>
        private TabPage tabCustomFields;

        /// <summary>
        /// Flag for optional fields:
        /// By default, they are visible and required but when settings
        /// are changed they become visible but optional.
        /// </summary>
        private bool blnRequireAddressLine2;
        private bool blnRequireAddressLine3;
        private bool blnRequireAddressLine4;

        /// <summary>
        /// Flag for required state
        /// </summary>
        private bool blnRequireState;

        /// <summary>
        /// Flag for required county
        /// </summary>
        private bool blnRequireCounty;

        #endregion

        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSetupCommunicationPref;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDisallowedPayMethods;

        /// <summary>
        /// Internal, so other types in the assembly can read or set it directly; it starts as
        /// false.
        /// </summary>
        internal bool blnChangeAllDraftInfo;

        private bool _noPayments;

        private int _payMethodID;

        /// <summary>
        /// Internal field holding the primary address type ID; it is 0 until it is assigned.
        /// </summary>
        internal int primaryAddressTypeID;

        /// <summary>
        /// Lazily created report form that is shared by every read of this property.
        /// </summary>
        private NordabexReportBaseForm ReportBase
        {
            get
            {
                // The form is created only on the first read, or after the setter has stored null;
                // later reads return the same instance.
                if (objReportBase == null)
                {
                    // blnMaximizeParent is passed by name as true for each form this getter
                    // creates.
                    objReportBase = new NordabexReportBaseForm(blnMaximizeParent: true);
                }

                return objReportBase;
            }

            // Replaces the cached form. For example, ReportBase = null makes the next get
            // construct a fresh NordabexReportBaseForm, while assigning an existing form makes
            // every later read return that form.
            set
            {
                objReportBase = value;
            }
        }

        /// <summary>
        /// Starts as an empty DataTable, not null, so code can read its Rows and Columns before any
        /// data is loaded.
        /// </summary>
        private DataTable dtbRecurringPaymentFormInfo = new DataTable();

        /// <summary>
        /// Member to hold the value of the customer address type before it changed
        /// </summary>
        private string strPrevAddressType = string.Empty;

        /// <summary>
        /// Member to hold the customer email address before it changed
        /// </summary>
        public string strPrevEmailAddress = string.Empty;

        public CustomerControl()
        {
            // Must run first, because every control configured below is created here.
            InitializeComponent();

            // UsageMode is Designtime while the control is hosted in the Visual Studio designer,
            // so the crypto helper is created only at run time and objTripleEncrypt stays null on
            // the design surface.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                objTripleEncrypt = new Nordabex.Ums.Security.Cryptography.TripleDesCryptography();
            }

            // Subscribed after InitializeComponent so the grid exists; the handler then runs each
            // time the grid's data source is replaced.
            grdCustomerDocuments.DataSourceChanged += grdCustomerDocuments_DataSourceChanged;
            grdCustomerUDC.Validate(true);

            // The mail launch button starts disabled, both through the framework's EnableControl
            // call and through the standard WinForms Enabled property.
            btnLaunchMailClient.EnableControl(false);
            btnLaunchMailClient.Enabled = false;

            // Runs after the grids and buttons above are set up and before the status controls are
            // hidden.
            InitializeDocMgmtProviderLink();

            // The account status combo and both status date labels start disabled or hidden; the
            // combo is both disabled and made invisible.
            lcgAccountStatusID.EnableControl(false);
            lcgAccountStatusID.Visible = false;
            lblDateStatusAssigned.Visible = false;
            lblDateStatusAssigned2.Visible = false;

            // These settings go on ControlGroup, the inner group of the masked control; the Tag
            // strings are kept exactly as written.
            ltgBusinessTaxNoString.ControlGroup.LabelText = "Business tax ID:";
            ltgBusinessTaxNoString.ControlGroup.Name = "ltgBusinessTaxNoString";
            ltgBusinessTaxNoString.ControlGroup.TabIndex = 100;
            ltgBusinessTaxNoString.ControlGroup.Tag = "ltgTaxNo";
            ltgBusinessTaxNoString.ControlGroup.TextBoxMaxLength = 25;

            ltgPersonSSNString.ControlGroup.LabelText = "Social security No.:";
            ltgPersonSSNString.ControlGroup.Name = "ltgPersonSSNString";
            // The SSN group gets tab index 110, while the tax ID and driver's license groups both
            // use 100; WinForms orders controls with equal TabIndex in the same container by
            // z-order.
            ltgPersonSSNString.ControlGroup.TabIndex = 110;
            ltgPersonSSNString.ControlGroup.Tag = "ltgSocialSecurityNumber";
            ltgPersonSSNString.ControlGroup.TextBoxMaxLength = 25;

            ltgPersonDLNoString.ControlGroup.LabelText = "Driver's license No.:";
            ltgPersonDLNoString.ControlGroup.Name = "ltgPersonDLNoString";
            ltgPersonDLNoString.ControlGroup.TabIndex = 100;
            ltgPersonDLNoString.ControlGroup.Tag = "ltgDriversLicenseNumber";
            ltgPersonDLNoString.ControlGroup.TextBoxMaxLength = 25;

            // Only this group has UseSystemPasswordChar set explicitly to false, so its text is
            // not masked with the system password character.
            ltgDraftAccountNoString.ControlGroup.UseSystemPasswordChar = false;
            // The bank account number is the only one of the four masked groups flagged as
            // mandatory.
            ltgDraftAccountNoString.ControlGroup.IsMandatory = true;
            ltgDraftAccountNoString.ControlGroup.LabelText = "Bank account No.:";
            ltgDraftAccountNoString.ControlGroup.Name = "ltgDraftAccountNoString";
            ltgDraftAccountNoString.ControlGroup.TabIndex = 170;
            ltgDraftAccountNoString.ControlGroup.Tag = "ltgBankDANo";
            ltgDraftAccountNoString.ControlGroup.TextBoxMaxLength = 25;
            // Input is limited by the framework's AlphaNumeric validation expression, with a
            // maximum length of 25 like the other groups.
            ltgDraftAccountNoString.ControlGroup.Type = StringValidationExpression.AlphaNumeric;

            // Created first, so the readonly field is already set when InitializeDeferredCharges
            // runs on the next line.
            AccountOptViewModel = new AccountOptViewModel();
            InitializeDeferredCharges();

            // Built for the Customer table type with the remaining arguments null, false and null;
            // it must exist before InitializeCustomFields runs below.
            CustomFieldsViewModel = new EditCustomFieldsViewModel(CustomFieldTableType.Customer, null, false, null);
            InitializeCustomFields();
        }
    }
}
