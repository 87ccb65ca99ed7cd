/*
 * Declares the state of a billing form built on BaseLimitOptions: designer controls for the
 * bill-type, filter, cycle and statement tabs, the DataTables that hold combo and grid data, and
 * flags such as the external export type. Two constructors build the controls. The second also
 * presets the base form's limit option and customer search to one account and location, then locks
 * them. Dispose releases the report form, the component container and the export checkbox,
 * detaching that checkbox's handlers first, and then hands over to the base class.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.BillExport;
using NORDABEX.UMS.Shared.Reports;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO.Compression;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.Button;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    public partial class BillProcess : BaseLimitOptions
    {

        private NordabexGroupBox grpBillTypes;
        private NordabexButtonBase btnProcess;
        private NordabexGroupBox grpChooseAction;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Readonly fixes only the table reference; its rows and columns can still change. It is
        /// created with the form, unlike the other DataTable fields here, which have no initializer
        /// and start as null.
        /// </summary>
        private readonly DataTable dtbRate = new DataTable();
        #region Variables
        private NordabexCheckBox chkBillTypeFinal;
        private NordabexCheckBox chkBillTypeRegular;
        private NordabexCheckBox chkBillTypeFirst;
        private NordabexGroupBox grpFilters;
        private NordabexLblDatePickerControl ldpTransactiondate;
        private NordabexLblComboGrp lcgAction;
        private NordabexLblComboGrp lcgSortOrder;
        private NordabexReportBaseForm objReportBase;
        private NordabexReportBaseForm objReportBaseTemp;
        private DataTable dtbBillType;
        private DataTable dtbBillProcessAction;
        private DataTable dtbTransactionDate;
        private DataTable dtbStatementDueDate;
        private DataTable dtbStatementOptionalDate;
        private DataTable dtbGeneral;
        private NordabexLblDatePickerControl ldpMinAdvanceDate;
        private DataTable dtbMinAdvDate;
        private DataTable dtbTranType;
        private DataTable dtbEndReadDate;
        private NordabexLblDatePickerControl ldpBillStatementDueDate;
        private DataTable dtbGLentry;
        private ParameterDiscreteValue objDiscerete;
        private DataTable dtbSortOrder;
        private NordabexCheckBox chkBillTypeEmailOnly;
        /// <summary>
        /// Export path and format strings start empty rather than null, so string operations on
        /// them work before anything assigns them.
        /// </summary>
        private string strExportFilePath = "";
        private string strBTFFormat = "";
        private NordabexLblDatePickerControl ldpReadEndDate;
        private string strExpFile = @"C:\Export.txt";
        #region Control Variables
        private NordabexTabControl tabBillingType;
        private NordabexTabPage tpgRegularBilling;
        private NordabexTabPage tpgCycleBilling;
        private NordabexLblComboGrp lcgCycle;
        private NordabexLabel lblCycleBillingDate;
        private NordabexLabel lblCycleReadDate;
        private NordabexLabel lblCycleEndDate;
        private NordabexLabel lblCycleStartDate;
        private NordabexLabel lblCyclePeriod;
        private NordabexLabel lblCycleDueDate;
        private NordabexTabControl tabBillingProcess;
        private NordabexTabPage tpgBillingProcess;
        private NordabexTabPage tpgStatement;
        private NordabexLblDatePickerControl ldpStatementDate;
        private NordabexLblDatePickerControl ldpOptionalDate;
        private NordabexGroupBox grpStatementAction;
        private NordabexButtonBase btnStatementProcess;
        private NordabexLblComboGrp lcgStatementSort;
        private NordabexGroupBox grpStatementBillType;
        private NordabexCheckBox chkStatementBillTypeFinal;
        private NordabexCheckBox chkStatementBillTypeRegular;
        private NordabexCheckBox chkStatementBillTypeFirst;
        private NordabexGroupBox grpInclude;
        private NordabexCheckBox chkIncludeAutoPayment;
        private NordabexCheckBox chkIncludeZeroBalance;
        private NordabexCheckBox chkIncludeCreditBalance;
        private NordabexGroupBox grpPrint;
        private NordabexCheckBox chkPrintAddress;
        private NordabexCheckBox chkPrintEmail;
        private NordabexCheckBox chkPrintDuplicate;
        private NordabexCheckBox chkSetAsPrinted;
        private NordabexCheckBox chkPrintAutoPayOnly;
        private NordabexLblDatePickerControl ldpStatementFromDate;
        private NordabexLblDatePickerControl ldpStatementToDate;
        private NordabexDatePicker NordabexDatePicker;
        private NordabexGroupBox grpComment;
        private StringTextBox ltgStatementComment;

        private NordabexCheckBox chkExportToOSG;
        #endregion

        #region Data Variables to store Combobox/grid Data
        private DataTable dtbBillStatus;
        private DataTable dtbStatementDate;
        private DataTable dtbAction;
        private DataTable dtbPrintOptions;
        private DataTable dtbSort;
        private DataTable dtbFromToDate;
        private DataTable dtbComment;
        private DataTable dtbAltered;
        private DataTable dtbCompany;
        private DataTable dtbCyclePeriodID;
        private DataTable dtbAutoPayOnly;
        private NordabexLblDatePickerControl ldpStatementDueDate;
        private NordabexLblDatePickerControl ldpStatementStatementDate;
        #endregion

        #region for printing user defined session ID
        private int intSessionID;
        #endregion
        #region Label controls to show Cycle Dates
        private NordabexLabel lblDueDateValue;
        private NordabexLabel lblBillDateValue;
        private NordabexLabel lblReadDateValue;
        private NordabexLabel lblEndDateValue;
        private NordabexLabel lblStartDateValue;
        #endregion
        #region
        private DataSet ds;
        #endregion
        NORDABEX.UMS.Client.Utils.Enumerations.CASSApplicationType strApplicationType;
        private bool blnAddressExported;
        private bool blnAddressImported;
        private NordabexGroupBox grpBillComment;
        private StringTextBox ltgBillComment;
        private NordabexLblDatePickerControl ldpStatementOptionalDate;

        private NordabexCheckBox chkStatementBillTypeEmail;
        #endregion
        private NordabexLblComboGrp lcgCyclePeriod;
        private DataTable dtbProcessedRecords;
        private DataTable dtbCyclePeriod;
        private DataTable dtbBilledCyclePeriod;
        private NordabexGroupBox grpCycle;
        private NordabexLabel lblAdvanceDateValue;
        private NordabexLabel lblCycleAdvanceDate;
        private int intRecCount;
        private int intPreferredDateID;
        private NordabexGroupBox grpStatementTotals;
        private NordabexDataGridTbg grdTotals;

        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnRefresh;

        private NordabexCheckBox chkIncludeSuppressedStatements;
        bool IsPopulatingComboBoxes;
        private NordabexLblComboGrp lcgStatementAction;
        private NordabexCombo NordabexCombo;
        private NordabexLabel NordabexLabel;
        private NordabexLabel lblMandatory;
        private ReportDocument printEmailErrorDocument;
        private ReportList statementReportListSelection;
        /// <summary>
        /// Starts false; nothing in these declarations sets it.
        /// </summary>
        private bool _canDoExportToOSG;
        /// <summary>
        /// Its default is the zero value of the enum, which _isExternalExport treats as no external
        /// export.
        /// </summary>
        private ExternalBillExportType _externalBillExportType;

        /// <summary>
        /// True for any non-zero export type. For example, a freshly built form still holds the
        /// default 0, so this returns false until _externalBillExportType is assigned another
        /// value.
        /// </summary>
        private bool _isExternalExport
        {
            get
            {
                return _externalBillExportType != 0;
            }
        }

        /// <summary>
        /// Builds only the designer controls, leaving the limit options and the customer and
        /// location search editable.
        /// </summary>
        public BillProcess()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the form already limited to one account and location, with the search controls
        /// locked so the preset cannot be changed.
        /// </summary>
        public BillProcess(string AccountNumber, string LocationNumber)
        {
            InitializeComponent();
            // Base-class flag, set before any of the controls below are touched.
            comeFromDepositMaster = true;
            // Sets the limit option combo to value 2 in code.
            lcgLimitOptions.ComboBoxSelectedValue = 2;
            // The base handler is called directly after the value is set, and before the location
            // and customer text boxes are filled, so those two values are the last thing written
            // into the boxes.
            base.lcgLimitOptions_ComboBoxSelectedIndexChanged();
            // The limit options, the search group and the Clear button are disabled or hidden, so
            // the preset account and location can be neither changed nor cleared from the form.
            lcgLimitOptions.Enabled = false;
            ltgLocation.TextBoxText = LocationNumber;
            ltgCustomer.TextBoxText = AccountNumber;
            grpSearchLocationCustomer.Enabled = false;
            btnClear.Visible = false;

        }
        #region Clean up any resources being used.
        /// <summary>
        /// Releases resources in a fixed order: the report form, then the designer components and
        /// the export checkbox, and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check lets Dispose run even if no report form was ever assigned. This call
            // sits outside the disposing branch, so it runs on both paths.
            if (objReportBase != null)
                objReportBase.Dispose();

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // ChkExportToOSG_ValueChanged is removed from both VisibleChanged and
                // CheckedChanged before the checkbox is disposed. Disposing the checkbox therefore
                // cannot call back into the form through those events.
                if (chkExportToOSG != null)
                {
                    chkExportToOSG.VisibleChanged -= ChkExportToOSG_ValueChanged;
                    chkExportToOSG.CheckedChanged -= ChkExportToOSG_ValueChanged;
                    chkExportToOSG.Dispose();
                }
            }
            // The base class is disposed last, after this class has released its own fields.
            base.Dispose(disposing);
            
        }
        #endregion
        #region for Razing the step Event
        /// <summary>
        /// Returns fixed text that does not depend on any of the form's state.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return "Review Transactions";
            }
        }
        #endregion
    }
}
