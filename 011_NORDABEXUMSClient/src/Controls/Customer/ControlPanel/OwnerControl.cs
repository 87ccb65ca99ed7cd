/*
 * Holds the designer-built fields and start-up code for a WinForms owner panel, with tab pages for
 * address, personal info, auto payment, codes and documents, plus the tables and flags those tabs
 * share. The constructor builds the controls first, then creates the encryption helper outside the
 * designer. It then hooks the documents grid and labels and limits the three password-style text
 * groups. Three designer-hidden properties expose the owner number, ID and mode. Setting OwnerID
 * also passes the ID to the documents grid.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.ListBox;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls;
using NORDABEX.UMS.Client.Properties;
using Nordabex.Ums.Security.Cryptography;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public partial class OwnerControl : ControlPanelUserControlBase
    {
        /// <summary>
        /// Created only at run time in the constructor, so it stays null while the control is
        /// hosted in the Visual Studio designer; any code that uses it must allow for that case.
        /// </summary>
        private TripleDesCryptography objTripleEncrypt;

        private IContainer components;

        private NordabexGroupBox grpOwnerMessageCenter;

        private ImageButton btnOwnerAdd;

        private ImageButton btnOwnerSearch;

        private NordabexLblStrTxtGrp ltgOnrAccountNo;

        private NordabexCheckBox chkOnrIsPublic;

        private NordabexTabControl tabOwner;

        private NordabexTabPage tpgOwnerAddress;

        private NordabexTabPage tpgOwnerPersonalInfo;

        private NordabexTabPage tpgOwnerAutoPayment;

        private NordabexTabPage tpgOwnerCodes;

        private NordabexTabPage tpgOwnerDocuments;

        private NordabexLblStrTxtGrp ltgOnrCBSWCustID;

        private NordabexCheckBox chkOnrIsBankrupt;

        private NordabexCheckBox chkOnrIsActive;

        private NordabexLblStrTxtGrp ltgOnrSpousename;

        private NordabexLblComboGrp lcgOnrCustomerTypeID;

        private NordabexLblComboGrp lcgOnrPersonSfx;

        private NordabexLblStrTxtGrp ltgOnrPersonFName;

        private NordabexLblStrTxtGrp ltgOnrPersonMName;

        private NordabexLblStrTxtGrp ltgOnrPersonLName;

        private NordabexLblComboGrp lcgOnrTitleID;

        private NordabexLblStrTxtGrp ltgOnrBusinessName;

        private StringTextBox txtOnrCustomerAdrs4;

        private StringTextBox txtOnrCustomerAdrs3;

        private StringTextBox txtOnrCustomerAdrs2;

        private NordabexLabel lblOwnerPhoneNo;

        private NordabexListBox lstOwnerPhoneNos;

        private NordabexLblStrTxtGrp ltgOnrEmailAdrs;

        private NordabexLblComboGrp lcgOnrCountyID;

        private AddNewButton btnOwnerCntryLookup;

        private NordabexLblComboGrp lcgOnrCountryID;

        private NordabexLblStrTxtGrp ltgOnrZIPCode;

        private AddNewButton btnOwnerStateLookUp;

        private NordabexLblStrTxtGrp ltgOnrCustomerCity;

        private NordabexLblComboGrp lcgOnrStateID;

        private NordabexLblStrTxtGrp ltgOnrCustomerAdrs1;

        private NordabexLblStrTxtGrp ltgOnrCareOf;

        private NordabexCheckBox chkOnrIsPrimary;

        private NordabexLblComboGrp lcgOnrAdrsTypeID;

        private NordabexTriBtn tbgOwnerPhone;

        private NordabexLblStrTxtGrp ltgOnrGeoCode;

        private ImageButton imgOnrGeoCode;

        private NordabexLblStrTxtGrp ltgOnrBusinessTaxNoString;

        private NordabexLblDatePickerControl ldpOnrPersonDOB;

        private NordabexPwdTxtGrp ltgOnrPersonSSNString;

        private NordabexLblComboGrp lcgOnrPersonDLStateID;

        private NordabexPwdTxtGrp ltgOnrPersonDLNoString;

        private NordabexCheckBox chkOnrIncludeCreditBalCust;

        private NordabexLblCurTxtGrp ltgOnrMaxAmt;

        private NordabexCheckBox chkOnrWillPrenotify;

        private NordabexLblComboGrp lcgOnrPayMethodID;

        private NordabexLblComboGrp lcgOnrRecurringPayOptionID;

        private NordabexLblComboGrp lcgOnrDraftTypeID;

        private NordabexLblComboGrp lcgOnrBankID;

        private NordabexPwdTxtGrp lcgOnrDraftAccountNoString;

        private NordabexButtonBase btnOnrConfigureRecurringPaymentToken;

        private NordabexDataGridBaseEx grdOwnerAccNotes;

        private ContextMenuStrip cntxOnrAddress;

        private NordabexToolStripMenuItem cntxOnrPreview;

        private DataTable dtbOwnerCountry;

        private DataTable dtbOnrState;

        private DataTable dtbOwnerCounty;

        private DataTable dtbOwnrDlState;

        private NordabexDataGridTbg grdOwnerUDC;
        
        private CustomerDocumentsGridControl grdOnrCustomerDocuments;

        private NordabexButtonBase btnSetupCommunicationPref;

        /// <summary>
        /// Initialized at declaration, so it holds an empty table rather than null before any
        /// search has filled it.
        /// </summary>
        private DataTable dtbOwnerSearchResult = new DataTable();

        private DataTable statesTable = new DataTable();

        /// <summary>
        /// Stays null until an address row is assigned, so readers of this field need a null check.
        /// </summary>
        private DataRow drOnrAddress = null;

        private bool blnOwnerAccountNumberTextChanged = false;

        private bool blnIsOwnerDraftInfoSame = false;

        private bool blnChangeAllOnrDraftInfo = false;

        private string strOwnerNumber;

        private int intOwnerID;

        /// <summary>
        /// Starts at 1; the OwnerMode property reads and writes it with no range check.
        /// </summary>
        private int intOwnerMode = 1;

        private string strPrevOnrAddressType = string.Empty;

        /// <summary>
        /// Both home IDs start at 0 until they are assigned elsewhere.
        /// </summary>
        private int intOnrHomeCountryID = 0;

        private int intOnrHomeStateID = 0;

        private int intOnrPayMethodID;

        private int intPrevOnrAdrsPosition = 0;

        /// <summary>
        /// The address, state and county requirement flags all start false, so none of these fields
        /// is required until a flag is set.
        /// </summary>
        private bool blnRequireAddressLine2 = false;

        private bool blnRequireAddressLine3 = false;

        private bool blnRequireAddressLine4 = false;

        private bool blnRequireState = false;

        private bool blnRequireCounty = false;

        /// <summary>
        /// Defaults to true, so the control starts out treated as an individual rather than a
        /// business until this is changed.
        /// </summary>
        private bool _isIndividual = true;

        private DataSet dsOwner = new DataSet();

        private NordabexCheckBox chkOnrNoPayments;
        private NordabexLblCurTxtGrp ltgEnrollDate;
        private bool _noPayments;
        private int _payMethodID;
        private CurrencyManager cmgrOnrAdrs;
        private bool IsClearingOwnerDuringPopulate;
        private NordabexTableLayoutPanel _mainPanel;
        private CustomerInfoControl _customerInfoPanel;
        private NordabexFlowLayoutPanel _customerAddSearchButtonsPanel;
        private AddressTabControl _ownerAddressTabPanel;
        private PersonalInfoTabControl _ownerPersonalInfoTabPanel;
        private AutoPaymentTabControl _ownerAutoPaymentTabPanel;

        public OwnerControl()
        {
            // The lines below dereference grdOnrCustomerDocuments and the password groups, so the
            // designer code must have created them before this point or those calls would throw a
            // NullReferenceException.
            InitializeComponent();

            // LicenseManager reports Designtime while the designer hosts the control, so the
            // Triple DES helper is built only in a running application.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                objTripleEncrypt = new TripleDesCryptography();
            }

            // Subscribes once per instance; creating the control twice gives two separate
            // subscriptions, each on its own grid.
            grdOnrCustomerDocuments.DataSourceChanged += new EventHandler(grdOnrCustomerDocuments_DataSourceChanged);

            // The SSN group gets its label from resources and a 25-character limit. Its Tag
            // ("ltgOnrSocialSecurityNumber") differs from its Name, so lookups by tag and by name
            // find it under different strings.
            ltgOnrPersonSSNString.ControlGroup.LabelText = Resources.SocialSecurityNo;
            ltgOnrPersonSSNString.ControlGroup.Name = "ltgOnrPersonSSNString";
            ltgOnrPersonSSNString.ControlGroup.TextBoxMaxLength = 25;
            ltgOnrPersonSSNString.ControlGroup.Tag = "ltgOnrSocialSecurityNumber";

            // Configured the same way as the SSN group: resource label, 25-character limit, and a
            // Tag that differs from the Name.
            ltgOnrPersonDLNoString.ControlGroup.LabelText = Resources.DriversLicenceNo;
            ltgOnrPersonDLNoString.ControlGroup.Name = "ltgOnrPersonDLNoString";
            ltgOnrPersonDLNoString.ControlGroup.TextBoxMaxLength = 25;
            ltgOnrPersonDLNoString.ControlGroup.Tag = "ltgOnrDriversLicenseNumber";

            // The draft account group takes the CustomerNo resource as its label. Numeric
            // validation restricts entry to digits, within the same 25-character limit as the
            // other two groups.
            lcgOnrDraftAccountNoString.ControlGroup.LabelText = Resources.CustomerNo;
            lcgOnrDraftAccountNoString.ControlGroup.Name = "ltgOnrDraftAccountNoString";
            lcgOnrDraftAccountNoString.ControlGroup.TextBoxMaxLength = 25;
            lcgOnrDraftAccountNoString.ControlGroup.Type = StringValidationExpression.Numeric;
            lcgOnrDraftAccountNoString.ControlGroup.Name = "ltgOnrDraftAccountNoString";
            lcgOnrDraftAccountNoString.ControlGroup.Tag = "ltgOnrDraftAccountNoString";
        }

        /// <summary>
        /// Hidden serialization keeps the designer from writing this runtime value into generated
        /// code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OwnerNumber
        {
            get
            {
                return strOwnerNumber;
            }

            set
            {
                strOwnerNumber = value;
            }
        }

        /// <summary>
        /// Also hidden from designer serialization, so the owner ID is set only at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int OwnerID
        {
            get
            {
                return intOwnerID;
            }

            // Besides storing the ID, the setter passes it to the documents grid as CustomerID.
            // For example, setting OwnerID to 42 points the grid at customer 42. Assigning
            // intOwnerID directly would skip this and leave the grid on the old customer.
            set
            {
                intOwnerID = value;
                grdOnrCustomerDocuments.CustomerID = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int OwnerMode
        {
            get
            {
                return intOwnerMode;
            }

            // Stores any integer as given; no check ties the value to the default of 1 or to
            // another range.
            set
            {
                intOwnerMode = value;
            }
        }
    }
}
