/*
 * Defines the property edit form, built on NordabexBaseEditForm. Its fields hold tab pages, group
 * boxes, grids and lookup combos for property details, options, export details, communication
 * options, services and routes, along with DataTable, DataSet and ArrayList fields for
 * endorsements, service rates, routes, fiscal periods and preferred dates. The constructor calls
 * InitializeComponent, turns on the fiscal period grid's add, edit and delete buttons, and moves
 * the Add button on two grids. It also subscribes the fiscal period button handlers. DtbProperty
 * resolves the property table from DataSource whether that is a table or a set, and Dispose
 * releases the designer container.
 */
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ExternalInterfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Settings;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Net.Mail;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Property
{
    public partial class EditProperty : NordabexBaseEditForm
    {
        /// <summary>
        /// The constructor reaches these control fields (the grids in particular) only after
        /// InitializeComponent has run, so any new setup code that touches them belongs after that
        /// call as well.
        /// </summary>
        private FWK.UI.TabPage.NordabexTabPage tpgProperty;
        private FWK.UI.TabPage.NordabexTabPage tpgOptions;
        private FWK.UI.TabPage.NordabexTabPage tpgExportDetails;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPropertyCode;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPropertyName;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgContactName;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgEmail;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPhoneNo;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
        private FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgOnlineFinalBillFee;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsBillOnly;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsOverridePayoff;
        private FWK.UI.TabControl.NordabexTabControl tabProperty;
        private FWK.UI.GroupBox.NordabexGroupBox grpPayoffOrder;
        private FWK.UI.GroupBox.NordabexGroupBox grpDepositOptions;
        private FWK.UI.Panel.NordabexFlowLayoutPanel depositOptionsLayout;
        private FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgMaxDepositHoldingPerCustomer;
        private FWK.UI.GroupBox.NordabexGroupBox grpPropertySettings;
        /// <summary>
        /// These two DataSets have no initializer, so they stay null until something assigns them;
        /// reading them earlier throws a NullReferenceException.
        /// </summary>
        private DataSet dsPropertyAddressInfo;
        private DataSet dsAssocCommunityCode;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCountyID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCountryID;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgZip;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgStateID;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCity;
        private FWK.UI.TextBox.StringTextBox txtAddress2;
        private FWK.UI.TextBox.StringTextBox txtAddress1;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgStreetName;
        private FWK.UI.GroupBox.NordabexGroupBox grpPropDetails;
        private FWK.UI.Button.NordabexButtonBase btnStateLkUp;
        private FWK.UI.Button.NordabexButtonBase btnCountryLookUp;
        private FWK.UI.NordabexImagePreview imgprePropertyLogo;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgFaxNo;
        private FWK.UI.GroupBox.NordabexGroupBox grpPaymentGateways;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCreditCardGateway;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgECheckGateway;
        private FWK.UI.GroupBox.NordabexGroupBox grpEndorsements;
        private AddNewButton btnAddCheckEndorsement;
        private AddNewButton btnAddPaymentStubEndorsement;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCheckEndorsements;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPaymentStubEndorsements;
        /// <summary>
        /// These endorsement tables start as null, unlike the tables further down that are created
        /// together with the form.
        /// </summary>
        private DataTable dtbCheckEndorsements;
        private DataTable dtbPaymentStubEndorsements;
        private EndtTypeID endtTypeID;
        /// <summary>
        /// Both counters start at zero when the form is constructed; the constructor does not
        /// change them.
        /// </summary>
        private int checkEndorsementAdded = 0;
        private int paymentStubEndorsementAdded = 0;
        private FWK.UI.TabPage.NordabexTabPage tpgTransactionDetail;
        private FWK.UI.Button.NordabexButtonBase btnSave;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsRequireApproval;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpPropertyStmtDate;
        private FWK.UI.Button.NordabexButtonBase btnBillingInfo;
        private FWK.UI.Button.NordabexButtonBase btnBillingHistory;
        private FWK.UI.Button.NordabexButtonBase btnVariances;
        private FWK.UI.TabPage.NordabexTabPage tpgCommunicationOptions;
        private System.Windows.Forms.Button btnSetupCommPrefMessageTemplates;
        private FWK.UI.GroupBox.NordabexGroupBox grpCommunicationOptions;
        private FWK.UI.GroupBox.NordabexGroupBox grpSystemUserNotification;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsEmailOnShutOffPayment;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsEmailOnAutoPaySignUp;
        private FWK.UI.GroupBox.NordabexGroupBox grpUserShutOffNotification;
        private FWK.UI.GroupBox.NordabexGroupBox grpUserAutoPaySignUpNotification;
        private FWK.UI.CheckedListBox.NordabexCheckedListBox lstUserEmailForShutOff;
        private FWK.UI.CheckedListBox.NordabexCheckedListBox lstUserEmailForAutopay;
        private FWK.UI.GroupBox.NordabexGroupBox grpExportDetails;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUserName;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgExPassword;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNotificationEmail;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNotificationURL;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgPMGSiteID;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPMCURL;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgExportTypeID;
        private FWK.UI.GroupBox.NordabexGroupBox grpTransactionCode;
        private FWK.UI.Button.NordabexButtonBase btnTranCodes;
        private FWK.UI.TabPage.NordabexTabPage tpgServices;
        private FWK.UI.GroupBox.NordabexGroupBox grpServiceSelection;
        private FWK.UI.DataGrid.NordabexDataGridTbg grdServiceSel;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgExportDays;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgEBillTypeID;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgEBillPasswordTypeID;
        private FWK.UI.TabPage.NordabexTabPage tpgRoutes;
        private FWK.UI.GroupBox.NordabexGroupBox grpRoutesAssociation;
        private FWK.UI.ListBox.NordabexListBox lstRoutes;
        private FWK.UI.NordabexBtnGrp.NordabexTriBtn tbtnAssociateRoutes;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBillingURL;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsNewCustomerEBill;
        private DataTable dtbGateWayEcheck;
        private DataTable dtbGateWayCredit;
        private DataTable dtbDeletedServiceRateRecs;
        private DataTable dtbDeletedRouteRecs;
        private DataTable dtbRoutes;
        private DataTable dtbServiceRates;
        private DataTable dtbServiceRateOverrides;
        private DataTable dtbCodeOverrideTypes;
        private DataTable dtbDeletedOverriddenRateRecs;
        private DataTable dtbFiscalPeriods;
        private DataTable dtbDeletedFiscalPeriods;
        /// <summary>
        /// ArrayList stores its items as object, so any code that reads from it must cast each
        /// entry back to its real type.
        /// </summary>
        private ArrayList arlDeletedOverriddenRates;
        private DataTable dtbPreferredDateTypes;
        private DataTable dtbAssociatedPreferredDates;
        private DataTable dtbDeletedPreferredDates;
        private ArrayList arlDeletedPreferredDates;
        /// <summary>
        /// Starts at zero; the constructor does not assign a property identifier.
        /// </summary>
        private int intPropertyID = 0;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsOverrideEbill;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCodeType;
        private FWK.UI.GroupBox.NordabexGroupBox grpCodeAssociation;
        private FWK.UI.DataGrid.NordabexDataGridTbg grdAssocCommunityCodes;
        private FWK.UI.GroupBox.NordabexGroupBox grpServiceDetails;
        private FWK.UI.NordabexBtnGrp.NordabexTriBtn tbtnServiceRates;
        private FWK.UI.ListBox.NordabexListBox lstRates;
        private FWK.UI.DataGrid.NordabexDataGridBaseEx grdServiceRateOverrides;
        private FWK.UI.Label.NordabexLabel lblServiceDetailRates;
        private FWK.UI.Label.NordabexLabel lblServiceRateOverrides;
        /// <summary>
        /// These column-name constants keep every lookup that uses them on one spelling; a mistyped
        /// literal elsewhere would point at a column that does not exist.
        /// </summary>
        private const string SERVICEID = "ServiceID";
        private const string RATEID = "RateID";
        private const string CODEOVERRIDETYPEID = "CodeOverrideTypeId";
        private string strPropertyName = "";
        /// <summary>
        /// Unlike the DataTable fields above, these tables are created together with the form, so
        /// they are never null when first read; they start with no columns and no rows.
        /// </summary>
        private DataTable dtbService = new DataTable();
        private DataTable dtbPropertyInterfaceData = new DataTable();
        /// <summary>
        /// The readonly modifier fixes which DataView instance this field holds for the whole life
        /// of the form, but its Table, RowFilter and Sort properties can still be changed.
        /// </summary>
        private readonly DataView dtvService = new DataView();
        private ArrayList arlDeletedRates;
        private DataTable dtbDeletedRecs = new DataTable();
        /// <summary>
        /// Starts as an empty string rather than null, so string operations on it do not need a
        /// null check.
        /// </summary>
        private string strDeleteXML = "";
        private DataTable dtbAssocCommunityCode = new DataTable();
        private DataTable dtbAssocCodeDeletedRecs = new DataTable();
        private FWK.UI.GroupBox.NordabexGroupBox grpCommunityDefinedFeeDistribution;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsOverrideFeeDistribution;
        private FWK.UI.Button.NordabexButtonBase btnEdit;
        private FWK.UI.DataGrid.NordabexDataGridBaseEx grdFeeDistribution;
        private DataSet dsPayoff;
        private DataSet dsCompanyDetails;
        /// <summary>
        /// The container is disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private FWK.UI.Button.NordabexButtonBase btnDefine;

        /// <summary>
        /// Order matters here: the grid properties, the button moves and the event subscriptions
        /// all dereference controls, so they must come after InitializeComponent or they would hit
        /// null fields.
        /// </summary>
        public EditProperty()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            grdFiscalPeriods.AddBtnVisible = true;
            grdFiscalPeriods.DeleteBtnVisible = true;
            grdFiscalPeriods.EditBtnVisible = true;
            FormID = 42;

            // With editing off, the loop below moves the grid's Add button onto the Edit button's
            // position.
            grdServiceSel.EditBtnVisible = false;
            // The first NordabexTriBtn found among the grid's child controls has its Add button
            // moved onto the Edit button's location. Editing is switched off just above, so the
            // Add button takes the slot the hidden Edit button would have used. The loop stops
            // after the first match, so any later tri-buttons keep their default layout.
            foreach (Control ctrlInDataRow in grdServiceSel.Controls)
            {
                if (ctrlInDataRow is FWK.UI.NordabexBtnGrp.NordabexTriBtn)
                {
                    FWK.UI.NordabexBtnGrp.NordabexTriBtn nordabexTriBtn = (FWK.UI.NordabexBtnGrp.NordabexTriBtn)ctrlInDataRow;
                    nordabexTriBtn.NordabexAddBtn.Location = nordabexTriBtn.NordabexEditBtn.Location;
                    break;
                }
            }

            // The same relocation is applied to the community code grid, but this constructor does
            // not change that grid's EditBtnVisible. The Add button therefore shares its position
            // with the Edit button. As above, only the first NordabexTriBtn child is changed.
            foreach (Control ctrlInDataRow in grdAssocCommunityCodes.Controls)
            {
                if (ctrlInDataRow is FWK.UI.NordabexBtnGrp.NordabexTriBtn)
                {
                    FWK.UI.NordabexBtnGrp.NordabexTriBtn nordabexTriBtn = (FWK.UI.NordabexBtnGrp.NordabexTriBtn)ctrlInDataRow;
                    nordabexTriBtn.NordabexAddBtn.Location = nordabexTriBtn.NordabexEditBtn.Location;
                    break;
                }
            }

            // The handlers are attached once per instance. Because += appends to the event's
            // invocation list, subscribing a second time would make each click run the handler
            // twice.
            grdFiscalPeriods.AddClick += new FWK.UI.NordabexBtnGrp.AddClickedHandler(grdFiscalPeriods_AddClick);
            grdFiscalPeriods.EditClick += new FWK.UI.NordabexBtnGrp.EditClickedHandler(grdFiscalPeriods_EditClick);
            grdFiscalPeriods.DeleteClick += new FWK.UI.NordabexBtnGrp.DeleteClickedHandler(grdFiscalPeriods_DeleteClick);
        }

        /// <summary>
        /// These fields are declared below the constructor, but that placement has no effect: C#
        /// initializes every field before the constructor body runs.
        /// </summary>
        private FWK.UI.CheckBox.NordabexCheckBox chkDoNotAcceptPayments;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgCashOnlyAfter;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgCashOnlyAfterDisconnects;
        /// <summary>
        /// Has no initializer, so it holds zero until something assigns it.
        /// </summary>
        private int intCompanyID;
        private FWK.UI.Button.NordabexButtonBase btnSetupInterface;
        private FWK.UI.Label.NordabexLabel lblMustSave;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgInterface;
        private FWK.UI.Panel.NordabexTableLayoutPanel _PaymentOptionsLayout;
        private FWK.UI.Panel.NordabexTableLayoutPanel _MiscPaymentOptionsLayout;
        private FWK.UI.Button.NordabexButtonBase btnExportTransactions;
        private FWK.UI.GroupBox.NordabexGroupBox grpInterface;
        private FWK.UI.Panel.NordabexTableLayoutPanel _InterfaceLayout;
        private FWK.UI.Panel.NordabexTableLayoutPanel _PaymentGatewayLayout;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgRelayClientCredentials;
        private FWK.UI.GroupBox.NordabexGroupBox grpPreferredDates;
        private FWK.UI.Button.NordabexButtonBase btnPreferredDateLkUp;
        private FWK.UI.DataGrid.NordabexDataGridBaseEx grdPreferredDates;
        private FWK.UI.GroupBox.NordabexGroupBox grpFiscalPeriods;
        private FWK.UI.DataGrid.NordabexDataGridTbg grdFiscalPeriods;
        private FWK.UI.Button.NordabexButtonBase btnConfigureACH;
        private FWK.UI.Label.NordabexLabel lblMandatory;
        private FWK.UI.Panel.NordabexTableLayoutPanel _EndorsementsLayout;
        private FWK.UI.Panel.NordabexTableLayoutPanel _CheckEndorsementsLayout;
        private FWK.UI.Panel.NordabexTableLayoutPanel _PaymentStubEndorsementsLayout;

        /// <summary>
        /// Returns DataSource itself when it is a DataTable, whatever that table is named. For a
        /// DataSet it returns the table named "Property". In every other case, including a null
        /// DataSource, it returns null, because the is check is false for null. The
        /// DataTableCollection string indexer also returns null when no table by that name exists,
        /// so a DataSet that holds only, say, an "Address" table also yields null. Callers must
        /// therefore check the result for null.
        /// </summary>
        private DataTable DtbProperty
        {
            get
            {
                if (DataSource is DataTable)
                {
                    return (DataTable)DataSource;
                }
                else if (DataSource is DataSet)
                {
                    return ((DataSet)DataSource).Tables["Property"];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose(bool disposing)
        {
            // When disposing is true, the form releases the designer container if one exists; the
            // null check avoids a NullReferenceException when the designer never created a
            // container. When disposing is false, as on the finalizer path, managed objects are
            // left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on every path, so the base form releases its own resources whether or not
            // disposing is true.
            base.Dispose(disposing);
        }

        /// <summary>
        /// This field has no initializer and the constructor does not assign it, so it starts as
        /// null.
        /// </summary>
        private EditProperty.NameBindingHelper _NameHelper;
        
    }
}
