/*
 * Runs a Windows Forms dialog that produces the final bill for one customer at one location. It
 * loads the customer's final-bill utilities, deposits and contracts through remote calls, lets the
 * user pick a next customer and an action, and then runs that action. FormLoad fills the controls
 * and runs again in two cases: from Process's finally block when WillProcess ends false, and from
 * OnProcessComplete. Fields such as intCheck, intAction, intMoveinCust and dtTranDate carry the
 * user's choices across those reloads. Process validates, may save the final-bill info, and calls
 * ProcessFinalBill. That method rebuilds the shared DataSet dsFinalBill from one-row parameter
 * tables, sends it as XML, and either reviews, prints or emails, posts bills, or starts a process
 * whose ID it returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Controllers.Billing;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Deposits;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    using Company = NORDABEX.UMS.Shared.Models.Company;

    /// <summary>
    /// The caller sets CustomerID, LocationID, AccountNo, LocationNo and PropertyID before the form
    /// loads, and most remote calls in the class read them. Most DataTable fields are recreated on
    /// each run and exist only to be packed as one-row parameter tables into dsFinalBill.
    /// </summary>
    public class FinalBillForCustomerNameLocationAddress : NordabexBaseProcessForm
    {
        private NordabexCheckBox chkIsZeroBill;
        private NordabexButtonBase btnFinalDeposits;
        private NordabexCheckBox chkWillMoveInOwner;
        private NordabexCheckBox chkMakeFinalBillInactive;
        private NordabexCombo cmbCustomerID;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds the result of CustomerFinalBillPrePopulate for the location. Its LocationOwner and
        /// WaitingCustomer tables are copied into dtbLocOwner and dtbWaitingCustomer by
        /// PopulateCombo.
        /// </summary>
        private DataSet dsPrePopulate = new DataSet();
        /// <summary>
        /// Bound to cmbCustomerID. Its row count being above one gates both the bill-regeneration
        /// warning and the move-in owner checkbox. It starts empty, so those checks see zero rows
        /// until PopulateCombo has run.
        /// </summary>
        DataTable dtbWaitingCustomer = new DataTable();
        /// <summary>
        /// Created on demand and reused by PrepareReport and by the final bill report branch of
        /// ProcessFinalBill. OnProcessComplete replaces it with a new instance. SetParams reads the
        /// Report of whatever instance is current.
        /// </summary>
        private NordabexReportBaseForm objReportBase;
        /// <summary>
        /// The shared parameter set that IsBillCalculated and ProcessFinalBill strip and refill
        /// before serializing it with GetXml. A DataTable can belong to only one DataSet at a time,
        /// so the old tables are removed before freshly created ones are added.
        /// </summary>
        private DataSet dsFinalBill = new DataSet();

        private int intCustomerID;
        private int intLocationID;

        private string strAccountNo;
        private string strLocationNo;

        /// <summary>
        /// Owner of the location as returned by the pre-populate call. Only the first row's
        /// CustomerID, AccountNo and CustomerName are read.
        /// </summary>
        DataTable dtbLocOwner = new DataTable();
        /// <summary>
        /// Named tblStatement and kept for the form's lifetime. GetStatementDate clears its rows
        /// and adds one row on every statement report, so it never holds more than one row after a
        /// report.
        /// </summary>
        DataTable dtbFromToDate = new DataTable("tblStatement");

        DataTable dtbTranType;

        private int intProcessID;
        private bool blnBillPosted;
        private int intOwnerIs;
        /// <summary>
        /// Starts at 1, which lets FormLoad enable the zero-bill checkbox for a new final bill. For
        /// a posted final bill it is replaced by the UtilityStatusID of the first utility row, and
        /// SetUtilityStatus locks the form when it is 3.
        /// </summary>
        private int intUtilityStatusID = 1;
        /// <summary>
        /// Next customer saved by Process. Convert.ToInt32 of a null combo selection gives 0, and
        /// FormLoad re-selects the value only when it is above zero.
        /// </summary>
        private int intMoveinCust;
        /// <summary>
        /// Action value saved by Process. FormLoad re-selects it when it is above zero, and
        /// OnProcessComplete compares it with 3 and 4 to decide whether to lock the final-bill
        /// checkbox.
        /// </summary>
        private int intAction;
        /// <summary>
        /// Set to 1 by Process and never reset. FormLoad therefore fills the action and
        /// next-customer lists and computes the due date only on the first load, and later reloads
        /// keep the bound lists and the user's due date.
        /// </summary>
        private int intCheck;
        private int intPermissionMeterReading;
        private int intPermissionWorkOrder;
        private NordabexButtonBase btnWorkOrder;
        private NordabexButtonBase btnMeterRead;
        private NordabexButtonBase btnChkOutStandingContracts;
        /// <summary>
        /// Replaced on every FormLoad. Several methods read its row 0 whenever the final-bill
        /// checkbox is checked, so they need at least one row. Process returns 0 without doing
        /// anything when it is empty.
        /// </summary>
        DataTable dtbFinalBillUtilities = new DataTable();
        DataTable dtbWaitingServices = new DataTable();
        /// <summary>
        /// Contracts fetched in FormLoad. It enables the outstanding-contracts button in FormLoad
        /// (rows with Balance above zero) and in SetZeroBillDepositApplicationEnabled (any rows).
        /// </summary>
        DataTable dtbContract = new DataTable();
        DataTable dtbDepositDetail = new DataTable();
        DataTable dtbCustomer;
        DataTable dtbLocation;
        DataTable dtbSession;
        DataTable dtbAltered;
        int intUserID = NORDABEXInit.UserIDNo;
        /// <summary>
        /// Copied from NORDABEXInit when the form instance is constructed. GetSession writes this
        /// captured value, so a later change to NORDABEXInit.SessionID is not seen by this form.
        /// </summary>
        int intSessionId = NORDABEXInit.SessionID;
        DataTable dtbBillProcessAction = new DataTable();
        DataTable dtbTransactionDate = new DataTable();
        DataTable dtbStatementDueDate = new DataTable();
        DataTable dtbStatementOptionalDate = new DataTable();
        private NordabexGroupBox grpGeneralInformation;
        private NordabexCheckBox chkFinalBillForCustLoc;
        private NordabexLblDatePickerControl ldpMoveOutDate;
        private NordabexLblDatePickerControl ldpTransactionDate;

        private bool blnFinal;
        private NordabexGroupBox grpFinalBillInformation;
        private NordabexGroupBox grpNextCustomer;
        DataTable dtbCompany;
        DataTable dtbBillStatus;
        DataTable dtbGLentry;
        DataTable dtbAccountNo;
        DataTable dtbLocationNo;
        DataTable dtbBillType;
        DataTable dtbGeneral;
        CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        private int intSession;
        /// <summary>
        /// Set true by Process once utilities exist. From then on FormLoad and
        /// SetDefaultFinalAndTranDate restore dtTranDate instead of asking the service for the
        /// unposted final-bill date.
        /// </summary>
        private Boolean blnIsTransactionDateSet;
        /// <summary>
        /// Reset to false on every FormLoad. It limits the next-customer regeneration warning in
        /// cmbCustomerID_SelectedIndexChanged to one showing per load.
        /// </summary>
        private bool IsReGenBillWarned;
        /// <summary>
        /// Transaction date captured by Process before running. It is restored into the picker on
        /// later loads so a reload does not overwrite what the user ran with.
        /// </summary>
        System.DateTime dtTranDate;
        private int intProperty;
        private NordabexCheckBox chkPrintDuplicate;
        /// <summary>
        /// A value of -1 means no preferred statement date applies. Otherwise it identifies the
        /// community or company setting used to derive the due date from the transaction date, and
        /// it keeps the due-date picker locked.
        /// </summary>
        private int intPreferredDateID = -1;
        private NordabexLblComboGrp lcgAction;
        private NordabexLblDatePickerControl ldpDueDate;
        private NordabexButtonBase btnProcess;
        private NordabexGroupBox grpProcessInfo;
        private NordabexLblDatePickerControl ldpOptionalDate;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker NordabexDatePicker;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker nordabexDatePicker1;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel1;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel2;
        /// <summary>
        /// Snapshot of chkWillMoveInOwner.Enabled taken by SetMoveinCustAndNextOwner after the
        /// ownership check. SetZeroBillDepositApplicationEnabled uses it so it never re-enables the
        /// checkbox for a customer who owns the location.
        /// </summary>
        bool IsMoveInCheckboxEnabled = false;
        /// <summary>
        /// Backing store of Deposits. FormLoad writes this field directly, so loading raises no
        /// NotifyStateChange. The Deposits setter used by the deposits dialog does raise it.
        /// </summary>
        ModelCollection<FinalDepositApplication> _deposits;

        public FinalBillForCustomerNameLocationAddress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) { components.Dispose(); }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four group boxes and their controls and wires the checkbox, button, date and
        /// action handlers. It makes btnProcess the base form's ProcessButton. cmbCustomerID's
        /// SelectedIndexChanged is deliberately not wired here; FormLoad attaches it after
        /// populating the combo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpGeneralInformation = new NordabexGroupBox(this.components);
            this.btnWorkOrder = new NordabexButtonBase();
            this.chkIsZeroBill = new NordabexCheckBox(this.components);
            this.chkFinalBillForCustLoc = new NordabexCheckBox(this.components);
            this.ldpMoveOutDate = new NordabexLblDatePickerControl();
            this.ldpTransactionDate = new NordabexLblDatePickerControl();
            this.grpFinalBillInformation = new NordabexGroupBox(this.components);
            this.btnMeterRead = new NordabexButtonBase();
            this.btnChkOutStandingContracts = new NordabexButtonBase();
            this.btnFinalDeposits = new NordabexButtonBase();
            this.chkMakeFinalBillInactive = new NordabexCheckBox(this.components);
            this.grpNextCustomer = new NordabexGroupBox(this.components);
            this.chkWillMoveInOwner = new NordabexCheckBox(this.components);
            this.cmbCustomerID = new NordabexCombo(this.components);
            this.chkPrintDuplicate = new NordabexCheckBox(this.components);
            this.lcgAction = new NordabexLblComboGrp();
            this.ldpDueDate = new NordabexLblDatePickerControl();
            this.btnProcess = new NordabexButtonBase();
            this.grpProcessInfo = new NordabexGroupBox(this.components);
            this.ldpOptionalDate = new NordabexLblDatePickerControl();
            this.NordabexDatePicker = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker(this.components);
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexDatePicker1 = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker(this.components);
            this.nordabexLabel1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpGeneralInformation.SuspendLayout();
            this.grpFinalBillInformation.SuspendLayout();
            this.grpNextCustomer.SuspendLayout();
            this.grpProcessInfo.SuspendLayout();
            this.ldpOptionalDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(16, 408);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(485, 408);
            this.ocgOKCancel.TabIndex = 170;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(207, 408);
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // grpGeneralInformation
            // 
            this.grpGeneralInformation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpGeneralInformation.Controls.Add(this.btnWorkOrder);
            this.grpGeneralInformation.Controls.Add(this.chkIsZeroBill);
            this.grpGeneralInformation.Controls.Add(this.chkFinalBillForCustLoc);
            this.grpGeneralInformation.Controls.Add(this.ldpMoveOutDate);
            this.grpGeneralInformation.Controls.Add(this.ldpTransactionDate);
            this.grpGeneralInformation.FlatStyle = FlatStyle.System;
            this.grpGeneralInformation.Location = new System.Drawing.Point(10, 10);
            this.grpGeneralInformation.Name = "grpGeneralInformation";
            this.grpGeneralInformation.Size = new System.Drawing.Size(322, 149);
            this.grpGeneralInformation.TabIndex = 1;
            this.grpGeneralInformation.TabStop = false;
            this.grpGeneralInformation.Tag = "grpGeneralInformation";
            this.grpGeneralInformation.Text = "General information";
            // 
            // btnWorkOrder
            // 
            this.btnWorkOrder.BackColor = System.Drawing.Color.FromArgb(0, 224, 223, 227);
            this.btnWorkOrder.ForeColor = System.Drawing.Color.Yellow;
            this.btnWorkOrder.Location = new System.Drawing.Point(152, 116);
            this.btnWorkOrder.Name = "btnWorkOrder";
            this.btnWorkOrder.Size = new System.Drawing.Size(160, 23);
            this.btnWorkOrder.TabIndex = 40;
            this.btnWorkOrder.Tag = "btnWorkOrder";
            this.btnWorkOrder.Text = "Create Work Order";
            this.btnWorkOrder.Click += new System.EventHandler(this.btnWorkOrder_Click);
            // 
            // chkIsZeroBill
            // 
            this.chkIsZeroBill.AutoSize = true;
            this.chkIsZeroBill.FlatStyle = FlatStyle.System;
            this.chkIsZeroBill.Location = new System.Drawing.Point(10, 91);
            this.chkIsZeroBill.Name = "chkIsZeroBill";
            this.chkIsZeroBill.Size = new System.Drawing.Size(194, 18);
            this.chkIsZeroBill.TabIndex = 30;
            this.chkIsZeroBill.Tag = "chkIsZeroBill";
            this.chkIsZeroBill.Text = "Bill the customer for a zero amount";
            this.chkIsZeroBill.UseVisualStyleBackColor = false;
            this.chkIsZeroBill.CheckedChanged += new System.EventHandler(this.chkIsZeroBill_CheckedChanged);
            // 
            // chkFinalBillForCustLoc
            // 
            this.chkFinalBillForCustLoc.AutoSize = true;
            this.chkFinalBillForCustLoc.Checked = true;
            this.chkFinalBillForCustLoc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFinalBillForCustLoc.FlatStyle = FlatStyle.System;
            this.chkFinalBillForCustLoc.Location = new System.Drawing.Point(10, 66);
            this.chkFinalBillForCustLoc.Name = "chkFinalBillForCustLoc";
            this.chkFinalBillForCustLoc.Size = new System.Drawing.Size(303, 18);
            this.chkFinalBillForCustLoc.TabIndex = 20;
            this.chkFinalBillForCustLoc.Tag = "chkFinalBillForCustLoc";
            this.chkFinalBillForCustLoc.Text = "This is the final bill for this customer at the current location";
            this.chkFinalBillForCustLoc.UseVisualStyleBackColor = false;
            this.chkFinalBillForCustLoc.CheckedChanged += new System.EventHandler(this.chkFinalBillForCustLoc_CheckedChanged);
            // 
            // ldpMoveOutDate
            // 
            this.ldpMoveOutDate.CompareWith = null;
            this.ldpMoveOutDate.DatePickerCausesValidation = true;
            this.ldpMoveOutDate.DatePickerEnabled = true;
            this.ldpMoveOutDate.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpMoveOutDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpMoveOutDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpMoveOutDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpMoveOutDate.DatePickerWidth = 90;
            this.ldpMoveOutDate.IsMandatory = true;
            this.ldpMoveOutDate.IsRequired = false;
            this.ldpMoveOutDate.LabelText = "Final date:";
            this.ldpMoveOutDate.LabelWidth = 56;
            this.ldpMoveOutDate.Location = new System.Drawing.Point(10, 20);
            this.ldpMoveOutDate.Name = "ldpMoveOutDate";
            this.ldpMoveOutDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            this.ldpMoveOutDate.ShowUpDown = false;
            this.ldpMoveOutDate.Size = new System.Drawing.Size(100, 36);
            this.ldpMoveOutDate.TabIndex = 10;
            this.ldpMoveOutDate.Tag = "ldpMoveOutDate";
            this.ldpMoveOutDate.ValueToCompare = null;
            // 
            // ldpTransactionDate
            // 
            this.ldpTransactionDate.CompareWith = null;
            this.ldpTransactionDate.DatePickerCausesValidation = true;
            this.ldpTransactionDate.DatePickerEnabled = true;
            this.ldpTransactionDate.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpTransactionDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTransactionDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTransactionDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpTransactionDate.DatePickerWidth = 90;
            this.ldpTransactionDate.IsMandatory = false;
            this.ldpTransactionDate.IsRequired = false;
            this.ldpTransactionDate.LabelText = "Transaction date:";
            this.ldpTransactionDate.LabelWidth = 90;
            this.ldpTransactionDate.Location = new System.Drawing.Point(110, 20);
            this.ldpTransactionDate.Name = "ldpTransactionDate";
            this.ldpTransactionDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            this.ldpTransactionDate.ShowUpDown = false;
            this.ldpTransactionDate.Size = new System.Drawing.Size(90, 36);
            this.ldpTransactionDate.TabIndex = 15;
            this.ldpTransactionDate.Tag = "ldpTransactionDate";
            this.ldpTransactionDate.ValueToCompare = null;
            this.ldpTransactionDate.DatePickerValueChanged += new System.EventHandler(this.ldpTransactionDate_DatePickerValueChanged);
            // 
            // grpFinalBillInformation
            // 
            this.grpFinalBillInformation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFinalBillInformation.Controls.Add(this.btnMeterRead);
            this.grpFinalBillInformation.Controls.Add(this.btnChkOutStandingContracts);
            this.grpFinalBillInformation.Controls.Add(this.btnFinalDeposits);
            this.grpFinalBillInformation.Controls.Add(this.chkMakeFinalBillInactive);
            this.grpFinalBillInformation.FlatStyle = FlatStyle.System;
            this.grpFinalBillInformation.Location = new System.Drawing.Point(10, 169);
            this.grpFinalBillInformation.Name = "grpFinalBillInformation";
            this.grpFinalBillInformation.Size = new System.Drawing.Size(630, 100);
            this.grpFinalBillInformation.TabIndex = 90;
            this.grpFinalBillInformation.TabStop = false;
            this.grpFinalBillInformation.Tag = "grpFinalBillInformation";
            this.grpFinalBillInformation.Text = "Final bill information";
            // 
            // btnMeterRead
            // 
            this.btnMeterRead.BackColor = System.Drawing.Color.FromArgb(0, 224, 223, 227);
            this.btnMeterRead.ForeColor = System.Drawing.Color.Yellow;
            this.btnMeterRead.Location = new System.Drawing.Point(180, 20);
            this.btnMeterRead.Name = "btnMeterRead";
            this.btnMeterRead.Size = new System.Drawing.Size(160, 23);
            this.btnMeterRead.TabIndex = 110;
            this.btnMeterRead.Tag = "btnMeterRead";
            this.btnMeterRead.Text = "Enter Readings";
            this.btnMeterRead.Click += new System.EventHandler(this.btnMeterRead_Click);
            // 
            // btnChkOutStandingContracts
            // 
            this.btnChkOutStandingContracts.BackColor = System.Drawing.Color.FromArgb(0, 224, 223, 227);
            this.btnChkOutStandingContracts.ForeColor = System.Drawing.Color.Yellow;
            this.btnChkOutStandingContracts.Location = new System.Drawing.Point(10, 20);
            this.btnChkOutStandingContracts.Name = "btnChkOutStandingContracts";
            this.btnChkOutStandingContracts.Size = new System.Drawing.Size(160, 23);
            this.btnChkOutStandingContracts.TabIndex = 100;
            this.btnChkOutStandingContracts.Tag = "btnChkOutStandingContracts";
            this.btnChkOutStandingContracts.Text = "Check Outstanding Contracts";
            this.btnChkOutStandingContracts.Click += new System.EventHandler(this.btnChkOutStandingContracts_Click);
            // 
            // btnFinalDeposits
            // 
            this.btnFinalDeposits.Location = new System.Drawing.Point(10, 53);
            this.btnFinalDeposits.Name = "btnFinalDeposits";
            this.btnFinalDeposits.Size = new System.Drawing.Size(160, 23);
            this.btnFinalDeposits.TabIndex = 120;
            this.btnFinalDeposits.Tag = "FinalDepositApplication";
            this.btnFinalDeposits.Click += new System.EventHandler(this.btnFinalDeposits_Click);
            // 
            // chkMakeFinalBillInactive
            // 
            this.chkMakeFinalBillInactive.AutoSize = true;
            this.chkMakeFinalBillInactive.FlatStyle = FlatStyle.System;
            this.chkMakeFinalBillInactive.Location = new System.Drawing.Point(298, 65);
            this.chkMakeFinalBillInactive.Name = "chkMakeFinalBillInactive";
            this.chkMakeFinalBillInactive.Size = new System.Drawing.Size(186, 18);
            this.chkMakeFinalBillInactive.TabIndex = 145;
            this.chkMakeFinalBillInactive.Tag = "chkMakeFinalBillInactive";
            this.chkMakeFinalBillInactive.Text = "Make FinalBilled Utilities Inactive";
            this.chkMakeFinalBillInactive.UseVisualStyleBackColor = false;
            // 
            // grpNextCustomer
            // 
            this.grpNextCustomer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpNextCustomer.Controls.Add(this.chkWillMoveInOwner);
            this.grpNextCustomer.Controls.Add(this.cmbCustomerID);
            this.grpNextCustomer.FlatStyle = FlatStyle.System;
            this.grpNextCustomer.Location = new System.Drawing.Point(342, 10);
            this.grpNextCustomer.Name = "grpNextCustomer";
            this.grpNextCustomer.Size = new System.Drawing.Size(298, 149);
            this.grpNextCustomer.TabIndex = 50;
            this.grpNextCustomer.TabStop = false;
            this.grpNextCustomer.Tag = "grpNextCustomer";
            this.grpNextCustomer.Text = "Next customer";
            // 
            // chkWillMoveInOwner
            // 
            this.chkWillMoveInOwner.AutoSize = true;
            this.chkWillMoveInOwner.FlatStyle = FlatStyle.System;
            this.chkWillMoveInOwner.Location = new System.Drawing.Point(10, 51);
            this.chkWillMoveInOwner.Name = "chkWillMoveInOwner";
            this.chkWillMoveInOwner.Size = new System.Drawing.Size(102, 18);
            this.chkWillMoveInOwner.TabIndex = 70;
            this.chkWillMoveInOwner.Tag = "chkWillMoveInOwner";
            this.chkWillMoveInOwner.Text = "Move in owner";
            this.chkWillMoveInOwner.UseVisualStyleBackColor = false;
            this.chkWillMoveInOwner.CheckedChanged += new System.EventHandler(this.chkWillMoveInOwner_CheckedChanged);
            // 
            // cmbCustomerID
            // 
            this.cmbCustomerID.AddBlankRow = false;
            this.cmbCustomerID.DescriptionMember = "";
            this.cmbCustomerID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCustomerID.IsMandatory = false;
            this.cmbCustomerID.IsValid = true;
            this.cmbCustomerID.Location = new System.Drawing.Point(10, 20);
            this.cmbCustomerID.MessageKey = null;
            this.cmbCustomerID.Name = "cmbCustomerID";
            this.cmbCustomerID.ShowDescription = false;
            this.cmbCustomerID.Size = new System.Drawing.Size(278, 21);
            this.cmbCustomerID.TabIndex = 60;
            this.cmbCustomerID.Tag = "cmbCustomerID";
            this.cmbCustomerID.ViewEnabled = false;
            // 
            // chkPrintDuplicate
            // 
            this.chkPrintDuplicate.AutoSize = true;
            this.chkPrintDuplicate.FlatStyle = FlatStyle.System;
            this.chkPrintDuplicate.Location = new System.Drawing.Point(298, 34);
            this.chkPrintDuplicate.Name = "chkPrintDuplicate";
            this.chkPrintDuplicate.Size = new System.Drawing.Size(141, 18);
            this.chkPrintDuplicate.TabIndex = 145;
            this.chkPrintDuplicate.TabStop = false;
            this.chkPrintDuplicate.Tag = "chkPrintDuplicate";
            this.chkPrintDuplicate.Text = "Duplicates for contacts";
            this.chkPrintDuplicate.UseVisualStyleBackColor = false;
            // 
            // lcgAction
            // 
            this.lcgAction.AddBlankRow = false;
            this.lcgAction.ComboBoxCausesValidation = true;
            this.lcgAction.ComboBoxDataSource = null;
            this.lcgAction.ComboBoxDescriptionMember = "";
            this.lcgAction.ComboBoxDisplayMember = "";
            this.lcgAction.ComboBoxEnabled = true;
            this.lcgAction.ComboBoxItemHeight = 13;
            this.lcgAction.ComboBoxMaxDropDownItems = 8;
            this.lcgAction.ComboBoxMaxLength = 0;
            this.lcgAction.ComboBoxSelectedIndex = -1;
            this.lcgAction.ComboBoxSelectedItem = null;
            this.lcgAction.ComboBoxSelectedText = "";
            this.lcgAction.ComboBoxSelectedValue = null;
            this.lcgAction.ComboBoxShowDescription = false;
            this.lcgAction.ComboBoxSorted = false;
            this.lcgAction.ComboBoxTabIndex = 2;
            this.lcgAction.ComboBoxText = "";
            this.lcgAction.ComboBoxValueMember = "";
            this.lcgAction.ComboBoxWidth = 278;
            this.lcgAction.IsRequired = false;
            this.lcgAction.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgAction.LabelTabIndex = 0;
            this.lcgAction.LabelText = "Action:";
            this.lcgAction.LabelWidth = 40;
            this.lcgAction.Location = new System.Drawing.Point(10, 20);
            this.lcgAction.Name = "lcgAction";
            this.lcgAction.Size = new System.Drawing.Size(278, 37);
            this.lcgAction.TabIndex = 140;
            this.lcgAction.Tag = "lcgAction";
            this.lcgAction.ViewEnabled = false;
            this.lcgAction.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgAction_ComboBoxSelectedIndexChanged);
            // 
            // ldpDueDate
            // 
            this.ldpDueDate.CompareWith = null;
            this.ldpDueDate.DatePickerCausesValidation = true;
            this.ldpDueDate.DatePickerEnabled = false;
            this.ldpDueDate.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpDueDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpDueDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpDueDate.DatePickerValue = new System.DateTime(2004, 5, 22, 8, 54, 58, 284);
            this.ldpDueDate.DatePickerWidth = 90;
            this.ldpDueDate.IsMandatory = false;
            this.ldpDueDate.IsRequired = false;
            this.ldpDueDate.LabelText = "Statement due date:";
            this.ldpDueDate.LabelWidth = 103;
            this.ldpDueDate.Location = new System.Drawing.Point(10, 67);
            this.ldpDueDate.Name = "ldpDueDate";
            this.ldpDueDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            this.ldpDueDate.ShowUpDown = false;
            this.ldpDueDate.Size = new System.Drawing.Size(104, 36);
            this.ldpDueDate.TabIndex = 150;
            this.ldpDueDate.TabStop = false;
            this.ldpDueDate.Tag = "ldpStatementDueDate";
            this.ldpDueDate.ValueToCompare = null;
            // 
            // btnProcess
            // 
            this.btnProcess.BackColor = System.Drawing.Color.FromArgb(0, 224, 223, 227);
            this.btnProcess.ForeColor = System.Drawing.Color.Yellow;
            this.btnProcess.Location = new System.Drawing.Point(213, 81);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 160;
            this.btnProcess.Text = "Process";
            // 
            // grpProcessInfo
            // 
            this.grpProcessInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpProcessInfo.Controls.Add(this.btnProcess);
            this.grpProcessInfo.Controls.Add(this.ldpDueDate);
            this.grpProcessInfo.Controls.Add(this.lcgAction);
            this.grpProcessInfo.Controls.Add(this.chkPrintDuplicate);
            this.grpProcessInfo.Controls.Add(this.ldpOptionalDate);
            this.grpProcessInfo.FlatStyle = FlatStyle.System;
            this.grpProcessInfo.Location = new System.Drawing.Point(10, 279);
            this.grpProcessInfo.Name = "grpProcessInfo";
            this.grpProcessInfo.Size = new System.Drawing.Size(630, 114);
            this.grpProcessInfo.TabIndex = 130;
            this.grpProcessInfo.TabStop = false;
            this.grpProcessInfo.Tag = "grpProcessInfo";
            this.grpProcessInfo.Text = "Choose";
            // 
            // ldpOptionalDate
            // 
            this.ldpOptionalDate.CompareWith = null;
            this.ldpOptionalDate.Controls.Add(this.NordabexDatePicker);
            this.ldpOptionalDate.Controls.Add(this.NordabexLabel);
            this.ldpOptionalDate.Controls.Add(this.lblMandatory);
            this.ldpOptionalDate.Controls.Add(this.nordabexDatePicker1);
            this.ldpOptionalDate.Controls.Add(this.nordabexLabel1);
            this.ldpOptionalDate.Controls.Add(this.nordabexLabel2);
            this.ldpOptionalDate.DatePickerCausesValidation = true;
            this.ldpOptionalDate.DatePickerEnabled = true;
            this.ldpOptionalDate.DatePickerFormat = DateTimePickerFormat.Custom;
            this.ldpOptionalDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpOptionalDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpOptionalDate.DatePickerValue = new System.DateTime(2007, 6, 7, 14, 27, 35, 571);
            this.ldpOptionalDate.DatePickerWidth = 85;
            this.ldpOptionalDate.IsMandatory = false;
            this.ldpOptionalDate.IsRequired = false;
            this.ldpOptionalDate.LabelText = "Optional Date";
            this.ldpOptionalDate.LabelWidth = 72;
            this.ldpOptionalDate.Location = new System.Drawing.Point(115, 67);
            this.ldpOptionalDate.Name = "ldpOptionalDate";
            this.ldpOptionalDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessOrEqual;
            this.ldpOptionalDate.ShowUpDown = false;
            this.ldpOptionalDate.Size = new System.Drawing.Size(85, 36);
            this.ldpOptionalDate.TabIndex = 161;
            this.ldpOptionalDate.Tag = "ldpOptionalDate";
            this.ldpOptionalDate.ValueToCompare = null;
            // 
            // NordabexDatePicker
            // 
            this.NordabexDatePicker.CompareWith = null;
            this.NordabexDatePicker.Format = DateTimePickerFormat.Custom;
            this.NordabexDatePicker.IsMandatory = false;
            this.NordabexDatePicker.IsValid = true;
            this.NordabexDatePicker.Location = new System.Drawing.Point(0, 16);
            this.NordabexDatePicker.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.NordabexDatePicker.MessageKey = null;
            this.NordabexDatePicker.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.NordabexDatePicker.Name = "NordabexDatePicker";
            this.NordabexDatePicker.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessOrEqual;
            this.NordabexDatePicker.Size = new System.Drawing.Size(85, 20);
            this.NordabexDatePicker.TabIndex = 2;
            this.NordabexDatePicker.Value = new System.DateTime(2007, 6, 7, 14, 27, 35, 571);
            this.NordabexDatePicker.ValueToCompare = null;
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.AutoSize = true;
            this.NordabexLabel.FlatStyle = FlatStyle.System;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(72, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "Optional Date";
            // 
            // lblMandatory
            // 
            this.lblMandatory.AutoSize = true;
            this.lblMandatory.FlatStyle = FlatStyle.System;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            this.lblMandatory.Visible = false;
            // 
            // nordabexDatePicker1
            // 
            this.nordabexDatePicker1.CompareWith = null;
            this.nordabexDatePicker1.Format = DateTimePickerFormat.Custom;
            this.nordabexDatePicker1.IsMandatory = false;
            this.nordabexDatePicker1.IsValid = true;
            this.nordabexDatePicker1.Location = new System.Drawing.Point(0, 16);
            this.nordabexDatePicker1.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.nordabexDatePicker1.MessageKey = null;
            this.nordabexDatePicker1.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.nordabexDatePicker1.Name = "nordabexDatePicker1";
            this.nordabexDatePicker1.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessOrEqual;
            this.nordabexDatePicker1.Size = new System.Drawing.Size(85, 20);
            this.nordabexDatePicker1.TabIndex = 2;
            this.nordabexDatePicker1.Value = new System.DateTime(2007, 6, 7, 14, 27, 35, 571);
            this.nordabexDatePicker1.ValueToCompare = null;
            // 
            // nordabexLabel1
            // 
            this.nordabexLabel1.AutoSize = true;
            this.nordabexLabel1.FlatStyle = FlatStyle.System;
            this.nordabexLabel1.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel1.Name = "nordabexLabel1";
            this.nordabexLabel1.Size = new System.Drawing.Size(53, 13);
            this.nordabexLabel1.TabIndex = 0;
            this.nordabexLabel1.Text = "Due Date";
            // 
            // nordabexLabel2
            // 
            this.nordabexLabel2.AutoSize = true;
            this.nordabexLabel2.FlatStyle = FlatStyle.System;
            this.nordabexLabel2.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel2.Name = "nordabexLabel2";
            this.nordabexLabel2.Size = new System.Drawing.Size(0, 13);
            this.nordabexLabel2.TabIndex = 1;
            this.nordabexLabel2.Visible = false;
            // 
            // FinalBillForCustomerNameLocationAddress
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(650, 438);
            this.Controls.Add(this.grpProcessInfo);
            this.Controls.Add(this.grpNextCustomer);
            this.Controls.Add(this.grpFinalBillInformation);
            this.Controls.Add(this.grpGeneralInformation);
            this.Controls.Add(this.ocgOKCancel);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "FinalBillForCustomerNameLocationAddress";
            this.ProcessButton = this.btnProcess;
            this.Text = "Final Bill";
            this.UseOKCancel = true;
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpGeneralInformation, 0);
            this.Controls.SetChildIndex(this.grpFinalBillInformation, 0);
            this.Controls.SetChildIndex(this.grpNextCustomer, 0);
            this.Controls.SetChildIndex(this.grpProcessInfo, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpGeneralInformation.ResumeLayout(false);
            this.grpGeneralInformation.PerformLayout();
            this.grpFinalBillInformation.ResumeLayout(false);
            this.grpFinalBillInformation.PerformLayout();
            this.grpNextCustomer.ResumeLayout(false);
            this.grpNextCustomer.PerformLayout();
            this.grpProcessInfo.ResumeLayout(false);
            this.grpProcessInfo.PerformLayout();
            this.ldpOptionalDate.ResumeLayout(false);
            this.ldpOptionalDate.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Loads or reloads every control from the services in a fixed order. Deposits and
        /// permissions come first, then on the first load only the combos and due date. After that
        /// it loads contracts, the transaction date and the final-bill utilities, and last the
        /// owner and status rules. Any service error is shown in a message box and loading stops at
        /// that point.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                // Each run replaces the collection with what the service returns. Deposit methods
                // chosen in the dialog but not persisted by Save are therefore replaced on a
                // reload.
                _deposits = RemoteObjects.Invoke<IBilling, ModelCollection<FinalDepositApplication>>(objBilling =>
                                                                                                     objBilling.ListFinalDeposits(
                                                                                                         CustomerID, LocationID));

                FormID = 27;
                IsReGenBillWarned = false;
                // Detaching first keeps repeated loads from stacking handlers, because the handler
                // is attached again at the end. It also stops the programmatic SelectedValue
                // changes below from triggering the regeneration warning, which runs a remote
                // review.
                cmbCustomerID.SelectedIndexChanged -= new EventHandler(cmbCustomerID_SelectedIndexChanged);
                // A permission value of 0 disables the matching button; any other value leaves it
                // as designed.
                intPermissionMeterReading = AccessManager.GetPermission(3);
                intPermissionWorkOrder = AccessManager.GetPermission(185);


                ldpOptionalDate.DatePickerValue = DateTime.Today;
                if (intPermissionMeterReading == 0)
                { btnMeterRead.Enabled = false; }
                if (intPermissionWorkOrder == 0)
                { btnWorkOrder.Enabled = false; }

                //intCheck = 0	first load modifing a bill
                //intCheck = 1  second load modifing a bill after process

                if (chkFinalBillForCustLoc.Checked && intUtilityStatusID == 1)
                { chkIsZeroBill.EnableControl(true); }
                else { chkIsZeroBill.EnableControl(false); }

                if (!chkFinalBillForCustLoc.Checked)
                {
                    btnFinalDeposits.Enabled = false;
                    btnProcess.Enabled = false;
                }

                // First-load-only work: binding the lists and choosing the statement due date. A
                // community preferred date from the property is tried first, and the company
                // preferred date is used only if that returns -1.
                if (intCheck == 0)
                {
                    PopulateCombo();
                    ldpDueDate.DatePickerValue = DateTime.Today;
                    if (PropertyID > 0)
                    {
                        intPreferredDateID = RemoteObjects.Invoke<IProperty, int>(objProperty => objProperty.GetCommunityPreferredDate(PropertyID, 1));
                        if (intPreferredDateID != -1)
                        {
                            // The transaction date is assigned further down, so this due date
                            // comes from the picker's value at this point.
                            // ldpTransactionDate_DatePickerValueChanged recomputes it whenever
                            // that picker raises its value-changed event.
                            ldpDueDate.DatePickerValue = RemoteObjects.Invoke<ICompany, DateTime>(objCompany => objCompany.GetStatementPreferredDate(intPreferredDateID, ldpTransactionDate.DatePickerValue));
                            ldpDueDate.EnableControl(false);
                        }
                    }
                    if (intPreferredDateID == -1)
                    {
                        intPreferredDateID = RemoteObjects.Invoke<ICompany, int>(objCompany => objCompany.GetCompanyPreferredDate(NORDABEXInit.CompanyID, 1));
                        if (intPreferredDateID != -1)
                        {
                            ldpDueDate.DatePickerValue = RemoteObjects.Invoke<ICompany, DateTime>(objCompany => objCompany.GetStatementPreferredDate(intPreferredDateID, ldpTransactionDate.DatePickerValue));
                            ldpDueDate.EnableControl(false);
                        }
                    }
                }

                dtbContract = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchFinalBillContract(CustomerID, LocationID));

                // The filter counts only contracts with a positive balance. With none, there is
                // nothing for the contracts dialog to settle, so its button is disabled.
                if (dtbContract.Select("Balance > 0").Length == 0)
                {
                    btnChkOutStandingContracts.Enabled = false;
                }

                // Deposits must not be null here. An empty collection disables the deposits
                // button, and SetZeroBillDepositApplicationEnabled applies the same rule later.
                if (Deposits.Count == 0)
                {
                    btnFinalDeposits.Enabled = false;
                }

                // Process sets the flag, so only loads before the first Process ask the service.
                // If it returns no row, today's date is used.
                if (!blnIsTransactionDateSet) // Fills the Transaction Date with the Unposted Final Bill Date
                {
                    DataTable dtbUnpostedFinalBillDate = RemoteObjects.Invoke<IAdministration, DataTable>(objAdmin =>
                                                                                                          objAdmin.GetUnpostedFinalBillDate(
                                                                                                              CustomerID,
                                                                                                              LocationID));

                    if (dtbUnpostedFinalBillDate != null && dtbUnpostedFinalBillDate.Rows.Count > 0)
                    {
                        ldpTransactionDate.DatePickerValue = Convert.ToDateTime(dtbUnpostedFinalBillDate.Rows[0]["TranDate"]);
                    }
                    else
                    {
                        ldpTransactionDate.DatePickerValue = DateTime.Today;
                    }
                }
                else
                {
                    ldpTransactionDate.DatePickerValue = dtTranDate;
                }

                // The first row decides the mode. A non-null MoveOutDate restores every saved
                // option into the controls; otherwise the form starts a new final bill from
                // defaults.
                dtbFinalBillUtilities = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchUtilitiesForFinalBill(CustomerID, LocationID));

                if (dtbFinalBillUtilities.Rows.Count > 0)
                {
                    if (dtbFinalBillUtilities.Rows[0]["MoveOutDate"] != DBNull.Value) //It is Posted Final Bill
                    {
                        dtbBillStatus = new DataTable();
                        int intutilityID = Convert.ToInt32(dtbFinalBillUtilities.Rows[0]["UtilityID"]);
                        dtbBillStatus = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchBillStatus(intutilityID));

                        // A status of 3 on the first utility's bill forces the final-bill checkbox
                        // on. FetchBillStatus must return at least one row.
                        if (Convert.ToInt32(dtbBillStatus.Rows[0]["BillStatusID"]) == 3)
                        {
                            chkFinalBillForCustLoc.Checked = true;
                        }
                        intUtilityStatusID = Convert.ToInt32(dtbFinalBillUtilities.Rows[0]["UtilityStatusID"]);
                        // Marks the form as editing an existing final bill, while the new-bill
                        // branch sets 1.
                        FormMode = 2;
                        ldpMoveOutDate.DatePickerValue = Convert.ToDateTime(dtbFinalBillUtilities.Rows[0]["MoveOutDate"]);
                        chkIsZeroBill.Checked = Convert.ToBoolean(dtbFinalBillUtilities.Rows[0]["IsZeroBill"]);
                        chkWillMoveInOwner.Checked = Convert.ToBoolean(dtbFinalBillUtilities.Rows[0]["WillMoveInOwner"]);
                        chkMakeFinalBillInactive.Checked = Convert.ToBoolean(dtbFinalBillUtilities.Rows[0]["MakeUtilityInactive"]);
                        // Setting Checked to the value it already has raises no CheckedChanged.
                        // This direct call makes sure the next-customer combo is synced with the
                        // restored owner flag in every case.
                        chkWillMoveInOwner_CheckedChanged(chkWillMoveInOwner, EventArgs.Empty);
                        intOwnerIs = Convert.ToInt32(dtbFinalBillUtilities.Rows[0]["OwnerIs"]);

                        if (dtbFinalBillUtilities.Rows[0]["CustomerID"] != null)
                        {
                            // A database null maps to -1, the same value
                            // SetMoveInCustNextOwnerEnabled uses when no next customer is chosen.
                            if (dtbFinalBillUtilities.Rows[0]["CustomerID"] == DBNull.Value)
                            { cmbCustomerID.SelectedValue = -1; }
                            else
                            { cmbCustomerID.SelectedValue = Convert.ToInt32(dtbFinalBillUtilities.Rows[0]["CustomerID"]); }
                        }
                    }
                    else//It is only FinalBill
                    {
                        FormMode = 1;

                        // A new final bill takes the inactive-utilities default from the global
                        // NORDABEXInit setting and today as the final date.
                        chkMakeFinalBillInactive.Checked = NORDABEXInit.MakeUtilityInactive;
                        ldpMoveOutDate.DatePickerValue = DateTime.Today;
                        // On reloads after Process this re-selects the next customer the user had
                        // chosen. It stays 0, and the combo is left alone, when nothing was
                        // selected.
                        if (intMoveinCust > 0)
                        {
                            cmbCustomerID.SelectedValue = intMoveinCust;
                        }
                    }
                }

                // Ownership rules run after the utility values are restored so they can override
                // the move-in owner checkbox. The saved action is re-selected last.
                SetMoveinCustAndNextOwner();
                SetUtilityStatus();
                if (intAction > 0)
                { lcgAction.ComboBoxSelectedValue = intAction; }

                // Attached only after all programmatic selection changes, so only user choices
                // reach the regeneration check.
                cmbCustomerID.SelectedIndexChanged += new EventHandler(cmbCustomerID_SelectedIndexChanged);
            }
            catch (FacadeException FacEx)
            {
                MessageBox.Show(this, FacEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks the work-order service for the company's active provider, resolves its client-side
        /// counterpart, and opens that provider's add-order flow for this account with the form as
        /// owner. Service and SDK errors are shown as their own messages.
        /// </summary>
        private void btnWorkOrder_Click(object sender, EventArgs e)
        {
            try
            {
                var objProvider = WcfFactoryController.Invoke<IWorkOrderService, NORDABEX.UMS.Shared.Models.WorkOrderProvider<object>>(
                    (w) => (NORDABEX.UMS.Shared.Models.WorkOrderProvider<object>)w.GetActiveProviderForCompany(AccessManager.CompanyID));

                var objWorkOrderProvider = NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder.ServiceOrderClientManager.Instance.GetProvider(objProvider);

                // The nested Location initializer sets LocationNo on the Location object that
                // Account already holds rather than creating a new one. Account must therefore
                // create Location in its constructor.
                NORDABEX.UMS.Shared.Models.Account objAccount = new NORDABEX.UMS.Shared.Models.Account
                {
                    CustomerID = CustomerID,
                    LocationID = LocationID,
                    Location = { LocationNo = LocationNo }
                };
                objWorkOrderProvider.AddServiceOrder<object>(this, objProvider, objAccount);
            }
            catch (FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (NORDABEX.UMS.SDK.Common.Exceptions.SDKException Ex)
            {
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the meter readings form limited to this customer and location. Limits are passed
        /// as the XML of a DataSet holding a one-row tblCustomer and a one-row tblLocation.
        /// </summary>
        private void btnMeterRead_Click(object sender, EventArgs e)
        {
            using (EnterMeterReadings objBase = new EnterMeterReadings())
            {
                objBase.FormParent = this;
                DataSet dsLimit = new DataSet();

                DataTable dtbCustomer = new DataTable("tblCustomer");
                DataColumn dclCustomerID = new DataColumn("CustomerID", typeof(int));
                dtbCustomer.Columns.Add(dclCustomerID);
                DataRow objCustomerRow = dtbCustomer.NewRow();
                objCustomerRow["CustomerID"] = CustomerID;
                dtbCustomer.Rows.Add(objCustomerRow);
                dsLimit.Tables.Add(dtbCustomer);

                DataTable dtbLocation = new DataTable("tblLocation");
                DataColumn dclLocationID = new DataColumn("LocationID", typeof(int));
                dtbLocation.Columns.Add(dclLocationID);
                DataRow objLocationRow = dtbLocation.NewRow();
                objLocationRow["LocationID"] = LocationID;
                dtbLocation.Rows.Add(objLocationRow);
                dsLimit.Tables.Add(dtbLocation);

                // The same XML serves as both the exception limits and the general limits. For
                // customer 150 at location 20, each table carries a single row with those values.
                objBase.LimitOptionsForExceptions = dsLimit.GetXml();
                objBase.LimitOptions = objBase.LimitOptionsForExceptions;
                objBase.FormID = 3;
                //To fill the CustomerID and LocationID in EnterCIS MeterReadingset control.
                objBase.LocationID = LocationID;
                objBase.CustomerID = CustomerID;

                // The dialog opens only when PopulateGrid reports success. The using block
                // disposes the readings form once OpenAddDialog returns.
                if (objBase.PopulateGrid(true))
                { OpenAddDialog(objBase, dtbFinalBillUtilities); }
            }
        }

        /// <summary>
        /// Changing the next customer after a bill has been calculated warns once per load, and
        /// only when there is more than one waiting-customer row. IsBillCalculated runs first, so
        /// every selection change makes a remote review call.
        /// </summary>
        private void cmbCustomerID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsBillCalculated() && !IsReGenBillWarned && dtbWaitingCustomer.Rows.Count > 1)
            {
                MessageBox.Show(this, Globalization.GetMessage(361.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                IsReGenBillWarned = true;
            }
        }

        /// <summary>
        /// Tells whether an unposted bill already exists by building the same review parameters as
        /// ProcessFinalBill, adding transaction types, and asking ListReview. It returns true only
        /// when both the master and transaction tables it returns have rows. As side effects it
        /// replaces the dtb* fields and leaves dsFinalBill with no tables.
        /// </summary>
        private bool IsBillCalculated()
        {
            //1.Filling the DataTables coding removal.
            if (dsFinalBill != null && dsFinalBill.Tables.Count > 0)
            {
                // Table names are taken from a copy so that the live collection is not enumerated
                // while tables are removed from it.
                DataSet dsTemp = dsFinalBill.Copy();

                foreach (DataTable dtb in dsTemp.Tables)//iterate through all datatables and remove the table from dataset.
                {
                    dsFinalBill.Tables.Remove(dtb.TableName);
                }
                dsFinalBill.AcceptChanges();
            }

            DataSet dsMasReview;
            // Creates fresh review-named tables. Each Get call then adds exactly one row, so every
            // table sent holds a single row.
            CreateTablesForReview();
            GetTransactionDate();
            GetBillProcessAction();
            GetStatementDueDate();
            GetStatementOptionalDate();
            GetCustomer();
            GetLocation();
            GetSession();
            GetAltered();
            GetCompany();
            GetGLEntry();

            dsFinalBill.Tables.Add(dtbTransactionDate);
            dsFinalBill.Tables.Add(dtbBillProcessAction);
            dsFinalBill.Tables.Add(dtbStatementDueDate);
            dsFinalBill.Tables.Add(dtbStatementOptionalDate);
            dsFinalBill.Tables.Add(dtbCustomer);
            dsFinalBill.Tables.Add(dtbLocation);
            dsFinalBill.Tables.Add(dtbSession);
            dsFinalBill.Tables.Add(dtbAltered);
            dsFinalBill.Tables.Add(dtbCompany);
            dsFinalBill.Tables.Add(dtbGLentry);
            // CreateTablesForReview has just created dtbTranType, so GetTranType fills an empty
            // table.
            GetTranType();
            dsFinalBill.Tables.Add(dtbTranType);

            string strReview = dsFinalBill.GetXml();
            // ListReview must return at least two tables. They are renamed here before their row
            // counts are checked.
            dsMasReview = RemoteObjects.Invoke<IProcess, DataSet>(objProcess => objProcess.ListReview(strReview, -1, true));

            dsMasReview.Tables[0].TableName = "TranMaster";
            dsMasReview.Tables[1].TableName = "Transactions";

            // Removing the tables releases them from this DataSet, so later runs can build and add
            // new tables without ownership conflicts.
            dsFinalBill.Tables.Clear();

            if (dsMasReview.Tables[0].Rows.Count > 0 && dsMasReview.Tables[1].Rows.Count > 0)
            { return true; }
            else
            { return false; }
        }

        /// <summary>
        /// Fills the next-customer combo and the action combo. It runs on the first load only,
        /// through the intCheck guard in FormLoad.
        /// </summary>
        private void PopulateCombo()
        {
            dsPrePopulate = RemoteObjects.Invoke<IBillingUtils, DataSet>(objIBillingUtils =>
                                                                         objIBillingUtils.CustomerFinalBillPrePopulate(LocationID));
            if (dsPrePopulate.Tables.Count > 0)
            {
                dtbLocOwner = dsPrePopulate.Tables["LocationOwner"];
                dtbWaitingCustomer = dsPrePopulate.Tables["WaitingCustomer"];

                if (dtbWaitingCustomer != null)
                {
                    // If no waiting customer is flagged as owner, the location owner is appended
                    // with OwnerIs Y, unless that owner is the customer being billed. For example,
                    // with waiting customers 101 and 102, owner 200 and current customer 150, a
                    // row for 200 is added; with owner 150 nothing is added.
                    if (dtbWaitingCustomer.Select("OwnerIs = 'Y'").Length == 0)
                    {
                        if (dtbLocOwner.Rows.Count > 0)
                        {
                            if ((int)dtbLocOwner.Rows[0]["CustomerID"] != CustomerID)
                            {
                                DataRow drOwnerLocation = dtbWaitingCustomer.NewRow();
                                drOwnerLocation["CustomerID"] = dtbLocOwner.Rows[0]["CustomerID"];
                                drOwnerLocation["AccountNo"] = dtbLocOwner.Rows[0]["AccountNo"];
                                drOwnerLocation["CustomerName"] = dtbLocOwner.Rows[0]["CustomerName"];
                                drOwnerLocation["OwnerIs"] = "Y";
                                dtbWaitingCustomer.Rows.Add(drOwnerLocation);
                                dtbWaitingCustomer.AcceptChanges();
                            }
                        }
                    }
                    // The combo shows AccountNo, stores CustomerID as the value, and CustomerName
                    // as the description.
                    cmbCustomerID.AddBlankRow = true;
                    cmbCustomerID.Bind(dtbWaitingCustomer, "AccountNo", "CustomerID", "CustomerName");
                }

                DataTable dtbAction = RemoteObjects.Invoke<IBillingUtils, DataTable>(objIBillingUtils => objIBillingUtils.ListFinalBillProcessAction());

                if (dtbAction != null)
                {
                    // When BillPosted is true, every action whose CONST_VAL is 1 is removed before
                    // binding, so that action cannot be chosen.
                    if (BillPosted)
                    {
                        DataRow[] driAction = dtbAction.Select("CONST_VAL = " + 1.ToString());

                        for (int i = 0; i < driAction.Length; i++)
                        {
                            dtbAction.Rows.Remove(driAction[i]);
                        }
                        dtbAction.AcceptChanges();
                    }
                    lcgAction.Bind(dtbAction, "CONST_NAME", "CONST_VAL");
                }
            }
        }

        private void chkWillMoveInOwner_CheckedChanged(object sender, EventArgs e)
        {
            SetMoveInCustNextOwnerEnabled();
        }

        /// <summary>
        /// Persists the final-bill choices built by GetFinalBillInfo, but only after the deposit
        /// methods pass validation. It returns false, after showing the message, on validation
        /// failure or any service error.
        /// </summary>
        protected override bool Save()
        {
            if (!ValidateDepositOptions())
                return false;

            try
            {
                RemoteObjects.Invoke<IBilling>(objBilling => objBilling.PersistFinalBillInfo(GetFinalBillInfo()));
                return true;
            }
            catch (FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Opens the contract final-billing dialog only when both IDs are positive. The dialog
        /// receives the IDs as strings and a flag, computed by a remote review through
        /// IsBillCalculated, telling it whether an unposted bill exists.
        /// </summary>
        private void btnChkOutStandingContracts_Click(object sender, EventArgs e)
        {
            try
            {
                if (CustomerID > 0 && LocationID > 0)
                {
                    using (EnterContractFinalBillingInformation objBase = new EnterContractFinalBillingInformation())
                    {
                        objBase.FormParent = this;
                        objBase.CustomerID = CustomerID.ToString();
                        objBase.LocationID = LocationID.ToString();
                        objBase.HasUnpostedBill = IsBillCalculated();
                        OpenAddDialog(objBase, dtbFinalBillUtilities);
                    }
                }
            }
            catch (FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Account number supplied by the caller. Reports read it through the CustLoc and
        /// tblCustomer tables.
        /// </summary>
        public string AccountNo
        {
            get { return strAccountNo; }
            set { this.strAccountNo = value; }
        }

        /// <summary>
        /// Location number supplied by the caller. Reports and the work order account read it.
        /// </summary>
        public string LocationNo
        {
            get { return strLocationNo; }
            set { this.strLocationNo = value; }
        }

        public bool IsFinalBill
        {
            get { return blnFinal; }
            set { blnFinal = value; }
        }

        /// <summary>
        /// Must be set before FormLoad, which passes it to every customer-level service call.
        /// </summary>
        public int CustomerID
        {
            get { return this.intCustomerID; }
            set { this.intCustomerID = value; }
        }

        public int LocationID
        {
            get { return this.intLocationID; }
            set { this.intLocationID = value; }
        }

        /// <summary>
        /// Read-only with no setter. PopulateCombo removes action 1 from the list when it is true.
        /// </summary>
        public Boolean BillPosted
        {
            get { return this.blnBillPosted; }
        }

        /// <summary>
        /// A value above zero makes the first load try the community preferred statement date
        /// before the company one.
        /// </summary>
        public int PropertyID
        {
            get { return this.intProperty; }
            set { this.intProperty = value; }
        }

        /// <summary>
        /// The setter raises NotifyStateChange only when a different collection reference is
        /// assigned. Reassigning the same instance changes nothing.
        /// </summary>
        public ModelCollection<FinalDepositApplication> Deposits
        {
            get { return _deposits; }
            private set
            {
                if (_deposits != value)
                {
                    _deposits = value;
                    NotifyStateChange();
                }
            }
        }

        /// <summary>
        /// Builds the model Save persists from the current control values. Both dates are truncated
        /// to their date part, and MoveInCustomerID is set only when the combo has a selected
        /// value.
        /// </summary>
        private FinalBillInfo GetFinalBillInfo()
        {
            var objFinalBillInfo = new FinalBillInfo
            {
                Account = new Account { CustomerID = CustomerID, LocationID = LocationID },
                DepositApplications = Deposits
            };

            if (cmbCustomerID.SelectedValue != null)
            {
                objFinalBillInfo.MoveInCustomerID = Convert.ToInt32(cmbCustomerID.SelectedValue);
            }
            objFinalBillInfo.MoveOutDate = ldpMoveOutDate.DatePickerValue.Date;
            objFinalBillInfo.IsZeroBill = chkIsZeroBill.Checked;
            objFinalBillInfo.IsFinalBill = chkFinalBillForCustLoc.Checked;
            objFinalBillInfo.WillMoveInOwner = chkWillMoveInOwner.Checked;
            objFinalBillInfo.MakeUtilitiesInactive = chkMakeFinalBillInactive.Checked;
            objFinalBillInfo.OwnerIs = 2;
            objFinalBillInfo.FinalBillDate = ldpTransactionDate.DatePickerValue.Date;
            objFinalBillInfo.CurrentUser = AccessManager.User;
            return objFinalBillInfo;
        }

        /// <summary>
        /// Validates, records the user's choices in fields for later reloads, then dispatches on
        /// the selected action. It returns the started process ID, or 0 when nothing was started.
        /// WillProcess decides whether the finally block reloads the form.
        /// </summary>
        public override int Process()
        {
            // Both checks short-circuit, so a failed contract check shows its message without the
            // deposit check also running.
            if (!ValidateContractOptions() || !ValidateDepositOptions())
                return 0;

            // WillProcess starts true. Only branches that set it false make the finally block
            // reload, so for example a declined post confirmation does not reload.
            WillProcess = true;
            intOwnerIs = 2;
            // These fields survive the FormLoad that follows, so the reload re-selects the same
            // next customer and action, and intCheck 1 keeps it from rebinding the combos.
            intMoveinCust = Convert.ToInt32(cmbCustomerID.SelectedValue);

            intAction = Convert.ToInt32(lcgAction.ComboBoxSelectedValue);
            intCheck = 1;
            intProcessID = 0;

            try
            {
                // Without final-bill utilities nothing is processed. WillProcess is set false, so
                // the form reloads.
                if (dtbFinalBillUtilities.Rows.Count > 0)
                {
                    blnIsTransactionDateSet = true;
                    dtTranDate = ldpTransactionDate.DatePickerValue;
                    // For action 1 the final-bill info must be saved before the bill is processed.
                    // A failed Save returns 0 and clears WillProcess so the form reloads from the
                    // service.
                    if (Convert.ToInt32(lcgAction.ComboBoxSelectedValue) == 1)
                    {
                        if (chkFinalBillForCustLoc.Checked)
                        {
                            if (Save())
                            {
                                intProcessID = ProcessFinalBill();

                                ResetFormStatus();
                                return intProcessID;
                            }
                            WillProcess = false;

                            ResetFormStatus();
                            return 0;
                        }
                        else
                        {
                            if (Save())
                            {
                                intProcessID = ProcessFinalBill();

                                ResetFormStatus();
                                return intProcessID;
                            }

                            WillProcess = false;

                            ResetFormStatus();
                            return 0;
                        }
                    }
                    else if (Convert.ToInt32(lcgAction.ComboBoxSelectedValue) == 3)
                    {
                        intProcessID = ProcessFinalBill();
                        WillProcess = true;
                        ResetFormStatus();
                        return intProcessID;
                    }
                    else if (Convert.ToInt32(lcgAction.ComboBoxSelectedValue) == 4)
                    {
                        // Action 4 asks for confirmation first. On No, intProcessID keeps the 0
                        // set above and WillProcess stays true.
                        string strPostBills = Globalization.GetMessage(ClientExceptionName.PostBillWarning);
                        if (MessageBox.Show(this, strPostBills, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            intProcessID = ProcessFinalBill();
                            WillProcess = true;
                            ResetFormStatus();
                        }
                        return intProcessID;
                    }
                    else
                    {
                        // Every other action value, including the review and report values, goes
                        // straight to ProcessFinalBill, which returns 0 for those.
                        intProcessID = ProcessFinalBill();
                        ResetFormStatus();
                        return intProcessID;
                    }
                }
                else
                {
                    WillProcess = false;
                    return 0;
                }
            }
            catch (FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            finally
            {
                // DataSet.Clear removes rows from every table but keeps the tables in the set.
                // ProcessFinalBill and IsBillCalculated remove the tables themselves before
                // rebuilding.
                this.dsFinalBill.Clear();
                if (!WillProcess)
                {
                    FormLoad();
                }
            }
        }
        #region Important Methods

        /// <summary>
        /// Rebuilds dsFinalBill for the selected action and runs it. Depending on the action it
        /// opens the review dialog, prints or emails the statement, prints the final bill report,
        /// posts bills, or starts the final-bill process. Only the posting and final-bill process
        /// paths return a nonzero ID.
        /// </summary>
        private int ProcessFinalBill()
        {
            try
            {
                if (dsFinalBill != null && dsFinalBill.Tables.Count > 0)
                {
                    // Removing by name from a copy's table list avoids modifying the collection
                    // being enumerated. The removed tables become free to join another DataSet.
                    DataSet dsTemp = dsFinalBill.Copy();

                    foreach (DataTable dtb in dsTemp.Tables)//iterate through all datatables and remove the table from dataset.
                    {
                        dsFinalBill.Tables.Remove(dtb.TableName);
                    }
                    dsFinalBill.AcceptChanges();
                }

                //Review, statement and final bill report actions use the review tables; the posting actions use the process tables.
                if ("2" == lcgAction.ComboBoxSelectedValue.ToString()
                    || "93" == lcgAction.ComboBoxSelectedValue.ToString()
                    || "5" == lcgAction.ComboBoxSelectedValue.ToString()
                    || "6" == lcgAction.ComboBoxSelectedValue.ToString()
                    || "142" == lcgAction.ComboBoxSelectedValue.ToString())
                {
                    // Review-style tables use tblCustomer, tblLocation and tblCompany as names and
                    // also create dtbTranType. The process tables use Customer, Location and
                    // Company and leave dtbTranType as it was.
                    CreateTablesForReview();
                }
                else
                {
                    CreateTables();
                }

                GetTransactionDate();
                GetBillProcessAction();
                GetStatementDueDate();
                GetStatementOptionalDate();
                GetCustomer();
                GetLocation();
                GetSession();
                GetAltered();
                GetCompany();
                GetGLEntry();

                dsFinalBill.Tables.Add(dtbTransactionDate);
                dsFinalBill.Tables.Add(dtbBillProcessAction);
                dsFinalBill.Tables.Add(dtbStatementDueDate);
                dsFinalBill.Tables.Add(dtbStatementOptionalDate);
                dsFinalBill.Tables.Add(dtbCustomer);
                dsFinalBill.Tables.Add(dtbLocation);
                dsFinalBill.Tables.Add(dtbSession);
                dsFinalBill.Tables.Add(dtbAltered);
                dsFinalBill.Tables.Add(dtbCompany);
                dsFinalBill.Tables.Add(dtbGLentry);
                // Captured before the branches change the set. Only the final ProcessFinalBill
                // service call uses this XML.
                string strXML = dsFinalBill.GetXml();

                if ("2" == lcgAction.ComboBoxSelectedValue.ToString())  // For Review Transaction 
                {
                    // Review uses only the limits from GetTransactionLimits and never sends
                    // dsFinalBill.
                    ReviewTransactionsProcessController.ShowDialog(this, GetTransactionLimits());
                    return 0;
                }
                else if ("6" == lcgAction.ComboBoxSelectedValue.ToString()) // For Print Statement
                {
                    PrepareReport(ControlEnumerations.ReportAction.Print);
                    return 0;
                }
                else if ("5" == lcgAction.ComboBoxSelectedValue.ToString()) // For Email Statement
                {
                    PrepareReport(ControlEnumerations.ReportAction.Email);
                    return 0;
                }
                else if ("93" == lcgAction.ComboBoxSelectedValue.ToString()
                        || "142" == lcgAction.ComboBoxSelectedValue.ToString())
                { // For Final Bill Report
                    // The report needs the transaction types. The ID tables are swapped for a
                    // CustLoc table carrying the account and location numbers the caller supplied.
                    GetTranType();
                    dsFinalBill.Tables.Add(dtbTranType);
                    if (dsFinalBill.Tables.Contains("tblCustomer"))
                        dsFinalBill.Tables.Remove("tblCustomer");
                    if (dsFinalBill.Tables.Contains("tblLocation"))
                        dsFinalBill.Tables.Remove("tblLocation");

                    #region FinalBill
                    DataTable dtbCustLoc = new DataTable("CustLoc");
                    dtbCustLoc.Columns.Add("AccountNo", typeof(string));
                    dtbCustLoc.Columns.Add("LocationNo", typeof(string));

                    DataRow drCustLoc = dtbCustLoc.NewRow();
                    drCustLoc[0] = strAccountNo;
                    drCustLoc[1] = strLocationNo;
                    dtbCustLoc.Rows.Add(drCustLoc);
                    dsFinalBill.Tables.Add(dtbCustLoc);

                    DataTable dtbBillType = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportListDetail(Convert.ToInt32(lcgAction.ComboBoxSelectedValue.ToString())));

                    if (dtbBillType.Rows.Count > 0)
                    {
                        int intReportQueryID = (int)dtbBillType.Rows[0]["ReportQueryID"];
                    }

                    // The report form is reused when one exists. SetParams is attached so the
                    // report's date parameters get the transaction date.
                    if (objReportBase == null)
                        objReportBase = new NordabexReportBaseForm(true);

                    NordabexReportBaseForm.SetObjectParams setParams = new NordabexReportBaseForm.SetObjectParams(SetParams);
                    objReportBase.SetParameters += setParams;

                    objReportBase.Text = string.Empty;

                    var rptDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                    // The report document is chosen by the action value and company. When it is
                    // null no report is generated, but the tables are still reshaped below.
                    rptDoc = Utilities.GetReportDocument(Convert.ToInt32(lcgAction.ComboBoxSelectedValue.ToString()), NORDABEXInit.CompanyID, 3);
                    if (rptDoc != null)
                    {
                        DataSet dsFinalBillReport = RemoteObjects.Invoke<IReport, DataSet>(objReport =>
                                                                                           objReport.
                                                                                               GetBillEditReportData(
                                                                                                   Convert.ToInt32(
                                                                                                       lcgAction.
                                                                                                           ComboBoxSelectedValue.
                                                                                                           ToString()),
                                                                                                   NORDABEXInit.CompanyID,
                                                                                                   dsFinalBill.
                                                                                                       GetXml(),
                                                                                                   ldpTransactionDate.
                                                                                                       DatePickerValue.
                                                                                                       Date,
                                                                                                   Utilities.
                                                                                                       ReportQueryID));

                        objReportBase.GenerateReport(ControlEnumerations.ReportAction.Print, dsFinalBillReport, rptDoc, dsFinalBill);
                    }
                    // Clearing WillProcess makes Process's finally block reload the form after the
                    // report.
                    WillProcess = false;
                    // CustLoc is swapped for tblCustomer and tblLocation tables holding the
                    // account and location numbers. The names are free because the ID tables were
                    // removed above.
                    if (dsFinalBill.Tables.Contains("CustLoc"))
                        dsFinalBill.Tables.Remove("CustLoc");
                    GetAccNoLocNo();
                    dsFinalBill.Tables.Add(dtbAccountNo);
                    dsFinalBill.Tables.Add(dtbLocationNo);
                    #endregion
                    return 0;
                }
                else
                {
                    if ("3" == lcgAction.ComboBoxSelectedValue.ToString()
                        || "4" == lcgAction.ComboBoxSelectedValue.ToString()) // For Post Bills and Generate Statements
                    {
                        // Posting actions send the limits from GetBillingLimits instead of the
                        // XML. The service returns the process ID that the base form then tracks.
                        return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.PostBillsAndCreateStatementsLegacyWrapper(GetBillingLimits(), null));
                    }
                    else
                    {
                        // Any unposted non-charge transaction for the account blocks the
                        // final-bill process, with an informational message and a return of 0.
                        if (CheckForUnpostedTran())
                        {
                            MessageBox.Show(Globalization.GetMessage(ClientExceptionName.UnpostedTransaction), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return 0;
                        }

                        return RemoteObjects.Invoke<IProcess, int>(objIProcess => objIProcess.ProcessFinalBill(strXML));
                    }
                }
            }

            catch (FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            finally
            {
                // On every path, including errors, OK is disabled and the cancel button is
                // relabelled to the close text, so another run needs a new form.
                ocgOKCancel.OKBtnEnabled = false;
                ocgOKCancel.CancelBtnText = ResourceHolder.GetString("btnClose");
            }
        }
        
        /// <summary>
        /// Asks the service whether the account has unposted non-charge transactions.
        /// ProcessFinalBill uses it as a gate.
        /// </summary>
        private bool CheckForUnpostedTran()
        {
            return RemoteObjects.Invoke<ITransactionUtils, bool>(objTranUtil => objTranUtil.HasUnPostedNonChargeTransaction(CustomerID, LocationID));
        }

        /// <summary>
        /// Checks three dates against company and action rules. It sets an error on each failing
        /// picker instead of stopping at the first, so several errors can show at once. It returns
        /// true at once when the company has no post date range, skipping the other checks, and
        /// false after showing the message if anything throws.
        /// </summary>
        public override bool IsValidData()
        {
            try
            {
                DataTable dtbRange = new DataTable();
                dtbRange = RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils =>
                                                                          objProcessUtils.GetCompanyPostDateRange(
                                                                              NORDABEXInit.CompanyID));

                bool blnValid = true;

                if (dtbRange.Rows.Count == 0)
                {
                    blnValid = true;
                    return blnValid;
                }
                if (ldpTransactionDate.DatePickerEnabled)
                {
                    if (ldpTransactionDate.DatePickerValue.Date < Convert.ToDateTime(dtbRange.Rows[0]["DateRangeInitial"]) || (ldpTransactionDate.DatePickerValue.Date > Convert.ToDateTime(dtbRange.Rows[0]["DateRangeFinal"])) && (IsProcessClicked))
                    {
                        string strMessage = Globalization.GetMessage(332.ToString());
                        strMessage = CustomMessage.Get(strMessage, new string[] { ldpTransactionDate.LabelText.Replace(":", string.Empty) });
                        SetError(ldpTransactionDate, strMessage);
                        blnValid = false;
                    }
                }

                if (ldpMoveOutDate.DatePickerEnabled)
                {
                    // For action 1 the final date may not be later than the transaction date. For
                    // example, a final date of the 15th with a transaction date of the 10th fails,
                    // while equal dates pass.
                    if (lcgAction.ComboBoxSelectedValue.ToString() == "1")
                    {
                        if (ldpMoveOutDate.DatePickerValue.Date > ldpTransactionDate.DatePickerValue.Date)
                        {
                            SetError(ldpMoveOutDate, Globalization.GetMessage(554.ToString()));
                            blnValid = false;
                        }
                    }
                }

                if (ldpDueDate.DatePickerEnabled)
                {
                    // For action 4 the due date must be strictly after the transaction date. A due
                    // date of the 10th with a transaction date of the 10th fails; the 11th passes.
                    if (lcgAction.ComboBoxSelectedValue.ToString() == "4")
                    {
                        if (ldpDueDate.DatePickerValue.Date <= ldpTransactionDate.DatePickerValue.Date)
                        {
                            SetError(ldpDueDate, Globalization.GetMessage(552.ToString()));
                            blnValid = false;
                        }
                    }
                }
                return blnValid;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Checks every contract with a positive balance. Each needs an apply method, and method 2
        /// also needs a next customer. The contracts are fetched again here rather than taken from
        /// dtbContract, so methods saved through the contracts dialog after load are seen.
        /// </summary>
        private bool ValidateContractOptions()
        {
            bool blnDepositValidation = true;
            bool blnSetFocus = true;

            DataRow[] dtbContracts = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchFinalBillContract(CustomerID, LocationID)).Select("Balance > 0");

            if (dtbContracts.Length != 0)
            {
                foreach (var dr in dtbContracts)
                {
                    // A contract with no method shows its message and stops the loop at once.
                    if (dr["FinalContractMethodID"] == DBNull.Value)
                    {
                        MessageBox.Show(this, "Please select the contract apply method.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        blnDepositValidation = false;
                        break;
                    }
                    else
                    {
                        // Convert.ToInt32 gives 0 for a null selection, so an empty combo fails
                        // this check. The error is set on the combo only once however many
                        // contracts need it.
                        if (Convert.ToInt32(dr["FinalContractMethodID"]) == 2 &&
                            Convert.ToInt32(cmbCustomerID.SelectedValue) <= 0)
                        {
                            blnDepositValidation = false;
                            if (blnSetFocus)
                            {
                                blnSetFocus = false;
                                SetError(cmbCustomerID, "Please select the Next customer to transfer the contract.");
                            }
                        }
                    }
                }
            }
            // When the next-customer error was set, the combo gets focus and a general message is
            // shown after the loop.
            if (!blnSetFocus)
            {
                cmbCustomerID.Focus();
                MessageBox.Show(this, CustomMessage.Get(ErrorType.Information), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return blnDepositValidation;
        }

        /// <summary>
        /// Forwards to the service's record count for the process, passing 0 as the first argument.
        /// It returns 0 after showing the message on any error.
        /// </summary>
        protected override int GetTotalRecords(int processID)
        {
            try
            {
                return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(0, processID));
            }

            catch (FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// Same pattern as GetTotalRecords, for the process status.
        /// </summary>
        protected override int QueryStatus(int processID)
        {
            try
            {
                return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(0, processID));
            }
            catch (FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// Runs after a process finishes. It reloads and re-locks the form, then for a nonzero
        /// process ID prints error records or offers invoice printing for posting actions. Last it
        /// re-applies the action and utility-status rules.
        /// </summary>
        protected override void OnProcessComplete(int processID)
        {
            try
            {
                // The reload runs with intCheck 1, so combos and due date keep their state. The
                // transaction date is then locked and OK disabled so the finished run cannot be
                // repeated.
                FormLoad();
                SetZeroBillDepositApplicationEnabled();
                SetMoveInCustNextOwnerEnabled();
                ldpTransactionDate.EnableControl(false);
                ocgOKCancel.OKBtnEnabled = false;
                ocgOKCancel.CancelBtnText = ResourceHolder.GetString("btnClose");
                // With no process ID there are no errors or invoices to report, so only the
                // refresh above applies.
                if (processID == 0)
                    return;
               
                SetMoveinCustAndNextOwner();

                if (lcgAction.ComboBoxSelectedValue.ToString() == "3" ||
                    lcgAction.ComboBoxSelectedValue.ToString() == "4")
                {
                    // Posting actions record the session of the process in intSession so the
                    // invoice report below can select it.
                    intSession = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.GetSessionID(processID));//This will be used for Final Bill
                }

                DataTable dtbErrorRecords = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));

                // Error records take priority: any rows are printed through report 79, and the
                // invoice offer is skipped.
                if (dtbErrorRecords != null && dtbErrorRecords.Rows.Count > 0)
                {
                    DataSet ds = new DataSet();
                    objReportBase = new NordabexReportBaseForm(true);
                    ds.Tables.Add(dtbErrorRecords.Copy());
                    objReportBase.GenerateReport(ControlEnumerations.ReportAction.Print, ds, Utilities.GetReportDocument(79, NORDABEXInit.CompanyID, 0), ds);
                }
                else if (lcgAction.ComboBoxSelectedValue.ToString() == "3" || 
                         lcgAction.ComboBoxSelectedValue.ToString() == "4")
                {
                    if (MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.PrintInvoices), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        DataSet dsFinalBillInvoice = new DataSet();
                        // CreateTables replaces the dtb* fields, so GetCompany fills a fresh table
                        // named Company holding one row.
                        CreateTables();
                        GetCompany();
                        dsFinalBillInvoice.Tables.Add(dtbCompany);

                        DataTable dtbCustLoc = new DataTable("CustLoc");
                        dtbCustLoc.Columns.Add("AccountNo", typeof(string));
                        dtbCustLoc.Columns.Add("LocationNo", typeof(string));

                        DataRow drCustLoc = dtbCustLoc.NewRow();
                        drCustLoc[0] = strAccountNo;
                        drCustLoc[1] = strLocationNo;
                        dtbCustLoc.Rows.Add(drCustLoc);
                        dsFinalBillInvoice.Tables.Add(dtbCustLoc);
                      
                        // A local table that hides the dtbSession field. Being new, it always gets
                        // the SessionID column and a single row holding intSession.
                        DataTable dtbSession = new DataTable("tblTranMaster");
                        if (dtbSession.Columns.Count == 0 && !dtbSession.Columns.Contains("SessionID"))
                        {
                            dtbSession.Columns.Add("SessionID", typeof(int));
                        }
                        if (dtbSession.Rows.Count == 0)
                        {
                            DataRow drSession = dtbSession.NewRow();
                            drSession["SessionID"] = intSession;
                            dtbSession.Rows.Add(drSession);
                        }
                        else
                        {
                            dtbSession.Rows[0]["SessionID"] = intSession;
                        }
                        dsFinalBillInvoice.Tables.Add(dtbSession);

                        int intReportTypeID = 33;

                        objReportBase = new NordabexReportBaseForm(true);

                        NordabexReportBaseForm.SetObjectParams setParams = new NordabexReportBaseForm.SetObjectParams(SetParams);
                        objReportBase.SetParameters += setParams;
                        objReportBase.Text = string.Empty;

                        var rptDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                        rptDoc = Utilities.GetReportDocument(intReportTypeID, NORDABEXInit.CompanyID, 2);
                        if (rptDoc != null)
                        {
                            DataSet dsFinalBillReport = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportData(intReportTypeID, NORDABEXInit.CompanyID, dsFinalBillInvoice.GetXml(), Utilities.ReportQueryID));

                            objReportBase.GenerateReport(ControlEnumerations.ReportAction.Print, dsFinalBillReport, rptDoc, dsFinalBillInvoice);
                        }
                    }
                }
                // After a posting action on a final bill, the final-bill checkbox is locked so the
                // posted bill cannot be turned back into a regular one from this form.
                if (chkFinalBillForCustLoc.Checked)
                {
                    if (intAction == 4 ||
                        intAction == 3)
                    {
                        chkFinalBillForCustLoc.EnableControl(false);
                    }
                }
                // Re-applies the picker rules for the current action, because the reload above
                // changed control states.
                lcgAction_ComboBoxSelectedIndexChanged();
                SetUtilityStatus();
               }

            catch (FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override void NotifyStateChange()
        {
            base.NotifyStateChange();
        }

        /// <summary>
        /// Creates empty, process-named parameter tables for the posting and final-bill paths. Each
        /// call replaces the fields, so rows from earlier runs never carry over.
        /// </summary>
        private void CreateTables()
        {
            dtbBillProcessAction = new DataTable("Action");
            dtbBillProcessAction.Columns.Add("ActionID", typeof(string));

            dtbTransactionDate = new DataTable("TranDate");
            dtbTransactionDate.Columns.Add("BillDate", typeof(System.DateTime));

            dtbStatementDueDate = new DataTable("StatementDueDate");
            dtbStatementDueDate.Columns.Add("StatementDueDate", typeof(System.DateTime));

            dtbStatementOptionalDate = new DataTable("StatementOptionalDate");
            dtbStatementOptionalDate.Columns.Add("StmtDate2", typeof(System.DateTime));

            dtbCustomer = new DataTable("Customer");
            dtbCustomer.Columns.Add("CustomerID", typeof(int));

            dtbLocation = new DataTable("Location");
            dtbLocation.Columns.Add("LocationID", typeof(int));

            dtbSession = new DataTable("Session");
            dtbSession.Columns.Add("SessionID", typeof(int));

            dtbAltered = new DataTable("Altered");
            dtbAltered.Columns.Add("UserAltered");

            dtbCompany = new DataTable("Company");
            dtbCompany.Columns.Add("CompanyID");
            dtbGLentry = new DataTable("CreateGlEntry");
            dtbGLentry.Columns.Add("CreateGlEntry", typeof(int));
        }

        /// <summary>
        /// Creates the review-named variants. Customer, location and company tables get a tbl
        /// prefix, and dtbTranType is created too. PrepareReport and the final bill report rely on
        /// the tblCustomer and tblLocation names.
        /// </summary>
        private void CreateTablesForReview()
        {
            dtbBillProcessAction = new DataTable("Action");
            dtbBillProcessAction.Columns.Add("ActionID", typeof(string));

            dtbTransactionDate = new DataTable("TranDate");
            dtbTransactionDate.Columns.Add("BillDate", typeof(System.DateTime));

            dtbStatementDueDate = new DataTable("StatementDueDate");
            dtbStatementDueDate.Columns.Add("StatementDueDate", typeof(System.DateTime));

            dtbStatementOptionalDate = new DataTable("StatementOptionalDate");
            dtbStatementOptionalDate.Columns.Add("StmtDate2", typeof(System.DateTime));

            dtbCustomer = new DataTable("tblCustomer");
            dtbCustomer.Columns.Add("CustomerID", typeof(int));

            dtbLocation = new DataTable("tblLocation");
            dtbLocation.Columns.Add("LocationID", typeof(int));

            dtbSession = new DataTable("Session");
            dtbSession.Columns.Add("SessionID", typeof(int));

            dtbAltered = new DataTable("Altered");
            dtbAltered.Columns.Add("UserAltered");
            dtbCompany = new DataTable("tblCompany");
            dtbCompany.Columns.Add("CompanyID");

            dtbTranType = new DataTable("tblTran");
            dtbTranType.Columns.Add("TranTypeID", typeof(string));

            dtbGLentry = new DataTable("CreateGlEntry");
            dtbGLentry.Columns.Add("CreateGlEntry", typeof(int));
        }

        private void CreateTablesZendeRiaPost()
        {
            //Import Table
            dtbBillType = new DataTable("tblBillStatus");
            dtbBillType.Columns.Add("BillStatusID", typeof(string));

            //Temporary Tables
            dtbBillProcessAction = new DataTable("Action");
            dtbBillProcessAction.Columns.Add("Mode", typeof(string));

            dtbTransactionDate = new DataTable("Date");
            dtbTransactionDate.Columns.Add("BillDate", typeof(System.DateTime));

            dtbCustomer = new DataTable("Customer");
            dtbCustomer.Columns.Add("CustomerID", typeof(int));

            dtbLocation = new DataTable("Location");
            dtbLocation.Columns.Add("LocationID", typeof(int));

            dtbStatementDueDate = new DataTable("StatementDueDate");
            dtbStatementDueDate.Columns.Add("StatementDueDate", typeof(System.DateTime));

            dtbStatementOptionalDate = new DataTable("StatementOptionalDate");
            dtbStatementOptionalDate.Columns.Add("StmtDate2", typeof(System.DateTime));

            dtbGeneral = new DataTable("General");
            dtbGeneral.Columns.Add("CompanyID", typeof(string));
            dtbGeneral.Columns.Add("UserAltered", typeof(string));
            dtbGeneral.Columns.Add("SessionID", typeof(string));

            dtbTranType = new DataTable("tblTran");
            dtbTranType.Columns.Add("TranTypeID", typeof(string));
            dtbGLentry = new DataTable("CreateGlEntry");
            dtbGLentry.Columns.Add("CreateGlEntry", typeof(int));
        }

        /// <summary>
        /// Appends one row per call. Because the table is recreated before each run, it ends up
        /// with a single row.
        /// </summary>
        private void GetCompany()
        {
            DataRow drCompany = dtbCompany.NewRow();
            drCompany["CompanyID"] = NORDABEXInit.CompanyID;
            dtbCompany.Rows.Add(drCompany);
        }

        /// <summary>
        /// Builds tables named tblCustomer and tblLocation that carry account and location numbers
        /// instead of IDs. Callers must first remove any tables already using those names, because
        /// names must be unique within a DataSet.
        /// </summary>
        private void GetAccNoLocNo()
        {
            dtbAccountNo = new DataTable("tblCustomer");
            dtbAccountNo.Columns.Add("AccountNo", typeof(string));
            DataRow drAccountNo = dtbAccountNo.NewRow();
            drAccountNo["AccountNo"] = AccountNo;
            dtbAccountNo.Rows.Add(drAccountNo);

            dtbLocationNo = new DataTable("tblLocation");
            dtbLocationNo.Columns.Add("LocationNo", typeof(string));
            DataRow drLocationNo = dtbLocationNo.NewRow();
            drLocationNo["LocationNo"] = LocationNo;
            dtbLocationNo.Rows.Add(drLocationNo);
        }

        private void GetAltered()
        {
            DataRow drAltered = dtbAltered.NewRow();
            drAltered["UserAltered"] = NORDABEXInit.UserIDNo;
            dtbAltered.Rows.Add(drAltered);
        }

        /// <summary>
        /// Writes the session captured when the form was constructed, not the current global value.
        /// </summary>
        private void GetSession()
        {
            DataRow drSession = dtbSession.NewRow();
            drSession["SessionID"] = intSessionId;
            dtbSession.Rows.Add(drSession);
        }

        private void GetCustomer()
        {
            DataRow drCustomer = dtbCustomer.NewRow();
            drCustomer["CustomerID"] = CustomerID;
            dtbCustomer.Rows.Add(drCustomer);
        }

        private void GetLocation()
        {
            DataRow drLocation = dtbLocation.NewRow();
            drLocation["LocationID"] = LocationID;
            dtbLocation.Rows.Add(drLocation);
        }

        /// <summary>
        /// Action 1 bills on the final date, and every other action uses the transaction date. For
        /// example, with final date the 5th and transaction date the 9th, action 1 sends the 5th
        /// and action 4 sends the 9th.
        /// </summary>
        private void GetTransactionDate()
        {
            DataRow drTransactionDate = dtbTransactionDate.NewRow();
            if (lcgAction.ComboBoxSelectedValue.ToString() == "1")
            {
                drTransactionDate["BillDate"] = ldpMoveOutDate.DatePickerValue.Date;
            }
            else
            {
                drTransactionDate["BillDate"] = ldpTransactionDate.DatePickerValue.Date;
            }
            dtbTransactionDate.Rows.Add(drTransactionDate);
        }

        private void GetBillType()
        {
            DataRow drBillType = dtbBillType.NewRow();
            if (!chkFinalBillForCustLoc.Checked)
            {
                for (int intCounter = 1; intCounter <= 2; intCounter++)
                {
                    DataRow drRowsBillType = dtbBillType.NewRow();
                    drRowsBillType["BillStatusID"] = (intCounter).ToString();
                    dtbBillType.Rows.Add(drRowsBillType);
                }
            }
            else
            {
                drBillType["BillStatusID"] = 3;
                dtbBillType.Rows.Add(drBillType);
            }
        }

        /// <summary>
        /// Sends the selected action as a string. A null selection would throw on ToString here.
        /// </summary>
        private void GetBillProcessAction()
        {
            DataRow drBillProcessAction = dtbBillProcessAction.NewRow();
            drBillProcessAction["ActionID"] = lcgAction.ComboBoxSelectedValue.ToString();
            dtbBillProcessAction.Rows.Add(drBillProcessAction);
        }

        private void GetBillPostProcessAction()
        {
            DataRow drProcessAction = dtbBillProcessAction.NewRow();
            drProcessAction["Mode"] = lcgAction.ComboBoxSelectedValue.ToString();
            dtbBillProcessAction.Rows.Add(drProcessAction);
        }

        private void GetGeneral()
        {
            DataRow drGeneral = dtbGeneral.NewRow();
            drGeneral["CompanyID"] = NORDABEXInit.CompanyID.ToString();
            drGeneral["SessionID"] = NORDABEXInit.SessionID;
            drGeneral["UserAltered"] = NORDABEXInit.UserIDNo.ToString();
            dtbGeneral.Rows.Add(drGeneral);
        }

        private void GetStatementDueDate()
        {
            DataRow drStatementDueDate = dtbStatementDueDate.NewRow();
            drStatementDueDate["StatementDueDate"] = ldpDueDate.DatePickerValue.Date;
            dtbStatementDueDate.Rows.Add(drStatementDueDate);
        }
        private void GetStatementOptionalDate()
        {
            DataRow drStatementOptionalDate = dtbStatementOptionalDate.NewRow();
            drStatementOptionalDate["StmtDate2"] = ldpOptionalDate.DatePickerValue.Date;
            dtbStatementOptionalDate.Rows.Add(drStatementOptionalDate);
        }

      

        private DataTable GetTranMasterDate()
        {
            DataTable dtbTranMasterDate = new DataTable("tblTranMaster")
            {
                Columns =
                    {
                        {"TranDateFrom", typeof (DateTime)},
                        {"TranDateThrough", typeof (DateTime)}
                    }
            };

            DataRow drTranMasterDate = dtbTranMasterDate.NewRow();
            drTranMasterDate["TranDateFrom"] = ldpTransactionDate.DatePickerValue.Date;
            drTranMasterDate["TranDateThrough"] = ldpTransactionDate.DatePickerValue.Date;
            dtbTranMasterDate.Rows.Add(drTranMasterDate);
            return dtbTranMasterDate;
        }

        /// <summary>
        /// Fills dtbTranType with a fixed list of ten transaction type IDs. The table must come
        /// from CreateTablesForReview, because CreateTables does not create it.
        /// </summary>
        private void GetTranType()
        {
            DataRow drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = "2";
            dtbTranType.Rows.Add(drTranType);

            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = "3";
            dtbTranType.Rows.Add(drTranType);

            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = "4";
            dtbTranType.Rows.Add(drTranType);

            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = "28";
            dtbTranType.Rows.Add(drTranType);

            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = "29";
            dtbTranType.Rows.Add(drTranType);

            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = "33";
            dtbTranType.Rows.Add(drTranType);

            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = "37";
            dtbTranType.Rows.Add(drTranType);

            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = "38";
            dtbTranType.Rows.Add(drTranType);

            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = "17";
            dtbTranType.Rows.Add(drTranType);

            dtbTranType.AcceptChanges();

            drTranType = dtbTranType.NewRow();
            drTranType["TranTypeID"] = "23";
            dtbTranType.Rows.Add(drTranType);

            dtbTranType.AcceptChanges();
        }

        /// <summary>
        /// Writes 1 only when the accounting interface is both licensed and not expired, otherwise
        /// 0.
        /// </summary>
        private void GetGLEntry()
        {
            DataRow drGLentry = dtbGLentry.NewRow();
            drGLentry["CreateGlEntry"] = (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired) ? 1 : 0;
            dtbGLentry.Rows.Add(drGLentry);
        }

        /// <summary>
        /// Restores the transaction date using the same rule as FormLoad. It then resets the final
        /// date to the saved move-out date, or to today when there is none. It is used when an
        /// action that locks both pickers is chosen.
        /// </summary>
        private void SetDefaultFinalAndTranDate()
        {
            if (!blnIsTransactionDateSet) // Fills the Transaction Date with the Unposted Final Bill Date
            {
                DataTable dtbUnpostedFinalBillDate = RemoteObjects.Invoke<IAdministration, DataTable>(objAdmin =>
                                                                                                      objAdmin.GetUnpostedFinalBillDate(
                                                                                                          CustomerID,
                                                                                                          LocationID));

                if (dtbUnpostedFinalBillDate != null && dtbUnpostedFinalBillDate.Rows.Count > 0)
                {
                    ldpTransactionDate.DatePickerValue = Convert.ToDateTime(dtbUnpostedFinalBillDate.Rows[0]["TranDate"]);
                }
                else
                {
                    ldpTransactionDate.DatePickerValue = DateTime.Today;
                }  
            }
            else
            {
                ldpTransactionDate.DatePickerValue = dtTranDate;
            }

            if (dtbFinalBillUtilities != null && dtbFinalBillUtilities.Rows.Count > 0)
            {
                ldpMoveOutDate.DatePickerValue = dtbFinalBillUtilities.Rows[0]["MoveOutDate"] == DBNull.Value
                                                     ? DateTime.Today
                                                     : Convert.ToDateTime(dtbFinalBillUtilities.Rows[0]["MoveOutDate"]);
            }
        }

        /// <summary>
        /// Enables pickers by action. Action 1 edits the final and transaction dates. Any other
        /// action locks them and resets them to defaults. Action 4 edits the optional date, and the
        /// due date too when no preferred date applies. Actions 5 and 6 allow duplicates.
        /// </summary>
        private void lcgAction_ComboBoxSelectedIndexChanged()
        {
            if (lcgAction.ComboBoxSelectedValue.ToString() == "1")
            {
                ldpMoveOutDate.EnableControl(true);
                ldpTransactionDate.EnableControl(true);
                ldpOptionalDate.EnableControl(false);
            }
            else
            {
                
                ldpMoveOutDate.EnableControl(false);
                ldpTransactionDate.EnableControl(false);
                SetDefaultFinalAndTranDate();
            }

            if (lcgAction.ComboBoxSelectedValue.ToString() == "4")
            {
                // A preferred date means the due date is derived from the transaction date, so it
                // stays locked even for action 4.
                if (intPreferredDateID == -1)
                {
                    ldpDueDate.EnableControl(true);
                }
                else
                {
                    ldpDueDate.EnableControl(false);
                }
                ldpOptionalDate.EnableControl(true);
            }
            else
            {
                ldpDueDate.EnableControl(false);
                ldpOptionalDate.EnableControl(false);
            }

            if (lcgAction.ComboBoxSelectedValue.ToString() == "5" ||
                lcgAction.ComboBoxSelectedValue.ToString() == "6")
            {
                chkPrintDuplicate.EnableControl(true);
            }
            else
            {
                // Leaving the statement actions also clears the duplicates box, so a stale tick
                // cannot reach a later statement run.
                chkPrintDuplicate.Checked = false;
                chkPrintDuplicate.EnableControl(false);
            }
        }

        /// <summary>
        /// Checks Focused so that only a user unchecking the box warns about an existing unposted
        /// final bill, showing its transaction date. Programmatic changes during load skip the
        /// warning. The enabling rules are re-applied in both cases.
        /// </summary>
        private void chkFinalBillForCustLoc_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Focused && !((CheckBox)sender).Checked)
            {
                DataTable dt = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.FetchUnpostedFinalBill(intCustomerID, intLocationID));
                if (dt != null && dt.Rows.Count > 0)
                {
                    string message = string.Format(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UnPostedFinalBillFound), dt.Rows[0]["TranDate"]);
                    MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            SetZeroBillDepositApplicationEnabled();
        }

       
        private void chkIsZeroBill_CheckedChanged(object sender, EventArgs e)
        {
            // Warns when the zero-bill choice changes after a bill has been calculated, outside
            // form loading, while the stored IsZeroBill is not null and differs from the new
            // value. IsBillCalculated runs first, so each change makes a remote review call.
            if (IsBillCalculated() && !FormLoading
                && chkFinalBillForCustLoc.Checked && dtbFinalBillUtilities.Rows[0]["IsZeroBill"] != DBNull.Value
                && Convert.ToBoolean(dtbFinalBillUtilities.Rows[0]["IsZeroBill"]) != chkIsZeroBill.Checked)
            {
                MessageBox.Show(this, Globalization.GetMessage(361.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Disables the move-in owner checkbox when the customer being billed owns the location. It
        /// never re-enables it. The resulting state is stored for
        /// SetZeroBillDepositApplicationEnabled.
        /// </summary>
        private void SetMoveinCustAndNextOwner()
        {
            if (RemoteObjects.Invoke<ICommonUtils, bool>(objCommonUtil => objCommonUtil.IsOwnerForLocation(CustomerID, LocationID)))
            {
                chkWillMoveInOwner.Enabled = false;
            }

            IsMoveInCheckboxEnabled = chkWillMoveInOwner.Enabled;
        }

        /// <summary>
        /// The form-level EnableControl(false) locks everything. Then only the action combo and the
        /// Process button are enabled again. Other statuses leave enabling untouched.
        /// </summary>
        private void SetUtilityStatus()//Status 3 is Final Move In
        {
            if (intUtilityStatusID == 3)
            {
                EnableControl(false);
                lcgAction.EnableControl(true);
                btnProcess.Enabled = true;
            }
        }

        /// <summary>
        /// Prepares and runs the statement report for print or email. It swaps the ID tables for
        /// number tables and adds the statement date range. For email it then marks the statements
        /// as printed. It always returns 0.
        /// </summary>
        private byte PrepareReport(ControlEnumerations.ReportAction reportAction)
        {

            if (objReportBase == null)
                objReportBase = new NordabexReportBaseForm(true);

            objReportBase.UserID = NORDABEXInit.UserIDNo;
            objReportBase.SessionId = NORDABEXInit.SessionID;
            objReportBase.CerifyAddress = false;
            objReportBase.PaperSource = ClientSettingsManager.GetApplicationSettingValue("BillPaperSource", AccessManager.UserIDNo);

            // These removals need the review-named tables that ProcessFinalBill builds for actions
            // 5 and 6. DataTableCollection.Remove throws when the name is absent.
            dsFinalBill.Tables.Remove("tblCustomer");
            dsFinalBill.Tables.Remove("tblLocation");
            if (dsFinalBill.Tables.Contains("Statement"))
                dsFinalBill.Tables.Remove("Statement");
            GetAccNoLocNo();
            GetStatementDate();
            dsFinalBill.Tables.Add(dtbAccountNo);
            dsFinalBill.Tables.Add(dtbLocationNo);
            // The statement table is a long-lived field. It is added here and released again when
            // ProcessFinalBill next strips dsFinalBill.
            dsFinalBill.Tables.Add(dtbFromToDate);

            DataTable dtbBillType = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportListDetail(88));

            if (dtbBillType.Rows.Count > 0)
            {
                int intReportQueryID = (int)dtbBillType.Rows[0]["ReportQueryID"];
            }

            var rptDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            rptDoc = Utilities.GetReportDocument(88, NORDABEXInit.CompanyID, 0); ;

            DataSet dsFinalBillReport = RemoteObjects.Invoke<IReport, DataSet>(objReport =>
                                                                               objReport.GetStatementReportData(88, NORDABEXInit.CompanyID, dsFinalBill.GetXml(), true, chkIsZeroBill.Checked, true, chkPrintDuplicate.Checked, false, DateTime.Now, DateTime.Now, Utilities.ReportQueryID, true, true, false, false));

            if (rptDoc != null)
            {
                objReportBase.Text = string.Empty;

                objReportBase.GenerateReport(reportAction, dsFinalBillReport, rptDoc, dsFinalBill);
            }
            if (reportAction == ControlEnumerations.ReportAction.Email) //Determines whether the report has eMail or fax.
            {
                ArrayList alStatements = new ArrayList();
                // Collects each StatementID once. For example, report rows with IDs 10, 10 and 12
                // give the list 10, 12, which is sent below as the comma-joined string "10,12".
                for (int intCount = 0; intCount < dsFinalBillReport.Tables[0].Rows.Count; intCount++)
                {
                    if (!alStatements.Contains(dsFinalBillReport.Tables[0].Rows[intCount]["StatementID"].ToString()))
                    {
                        alStatements.Add(dsFinalBillReport.Tables[0].Rows[intCount]["StatementID"].ToString());
                    }
                }

                // The print flag is updated only when the report form reports a successful print.
                if (objReportBase.PrintSuccessful)
                {
                    alStatements.TrimToSize();
                    string[] objStatements = new string[alStatements.Count];
                    for (int intCounter = 0; intCounter < alStatements.Count; intCounter++)
                    {
                        objStatements[intCounter] = alStatements[intCounter].ToString();
                    }
                    RemoteObjects.Invoke<IReport>(objReport => objReport.UpdateStatementPrintFlag(string.Join(",", objStatements), AccessManager.UserIDNo));
                }
                bool bolReportLaunched = objReportBase.ReportLaunched;
            }
            return 0;
        }
        /// <summary>
        /// Leaves exactly one row whose from and through dates are both the transaction date.
        /// </summary>
        private void GetStatementDate()
        {
            dtbFromToDate.Clear();
            CreateStatementTable();
            DataRow drStatementDate = dtbFromToDate.NewRow();
            drStatementDate["StmtDateFrom"] = ldpTransactionDate.DatePickerValue.Date;
            drStatementDate["StmtDateThrough"] = ldpTransactionDate.DatePickerValue.Date;
            dtbFromToDate.Rows.Add(drStatementDate);
        }
        /// <summary>
        /// Adds each column only when missing, so repeated reports on the same table do not throw.
        /// </summary>
        private void CreateStatementTable()
        {
            if (!dtbFromToDate.Columns.Contains("StmtDateFrom"))
                dtbFromToDate.Columns.Add("StmtDateFrom", typeof(System.DateTime));
            if (!dtbFromToDate.Columns.Contains("StmtDateThrough"))
                dtbFromToDate.Columns.Add("StmtDateThrough", typeof(System.DateTime));
        }
        /// <summary>
        /// Handler for the report form's SetParameters. It replaces the current values of
        /// prmFromDate and prmToDate with the transaction date. A parameter missing from the report
        /// is skipped.
        /// </summary>
        private void SetParams()
        {
            CrystalDecisions.Shared.ParameterField pstmtFromDate = objReportBase.Report.ParameterFields.Find("prmFromDate", null);
            if (pstmtFromDate != null)
            {
                ((System.Collections.ArrayList)(pstmtFromDate.CurrentValues)).Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = ldpTransactionDate.DatePickerValue.Date;
                pstmtFromDate.CurrentValues.Add(objDiscerete);
            }
            pstmtFromDate = null;
            pstmtFromDate = objReportBase.Report.ParameterFields.Find("prmToDate", null);
            if (pstmtFromDate != null)
            {
                ((System.Collections.ArrayList)(pstmtFromDate.CurrentValues)).Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = ldpTransactionDate.DatePickerValue.Date;
                pstmtFromDate.CurrentValues.Add(objDiscerete);
            }
        }
        /// <summary>
        /// Applies the enabling rules that follow from the final-bill checkbox. While checked, it
        /// resyncs the zero-bill box with the stored value and needs at least one utility row. It
        /// enables the groups, picks the move-in owner state and re-applies the action rules. While
        /// unchecked it disables all of that except the checkbox itself.
        /// </summary>
        private void SetZeroBillDepositApplicationEnabled()
        {
            bool canEnable = chkFinalBillForCustLoc.Checked;

            if (canEnable)
            {
                // A stored null counts as not zero-billed, so only a stored true leaves the box
                // checked.
                if (dtbFinalBillUtilities.Rows[0]["IsZeroBill"] == DBNull.Value)
                {
                    chkIsZeroBill.Checked = false;
                }
                else if (Convert.ToBoolean(dtbFinalBillUtilities.Rows[0]["IsZeroBill"]))
                {
                    chkIsZeroBill.Checked = true;
                }
                else
                {
                    chkIsZeroBill.Checked = false;
                }
            }
            chkIsZeroBill.EnableControl(canEnable);
            btnProcess.Enabled = canEnable;
            grpNextCustomer.EnableControl(canEnable);
            if (canEnable)
            {
                // A stored owner move-in keeps the checkbox usable. Otherwise it is enabled only
                // when there is more than one waiting-customer row and the ownership check did not
                // disable it.
                if (dtbFinalBillUtilities.Rows[0]["WillMoveInOwner"] != DBNull.Value)
                {
                    if (!Convert.ToBoolean(dtbFinalBillUtilities.Rows[0]["WillMoveInOwner"]))
                    {
                        if (dtbWaitingCustomer.Rows.Count > 1 && IsMoveInCheckboxEnabled)
                        {
                            chkWillMoveInOwner.Enabled = true;
                        }
                        else
                        {
                            chkWillMoveInOwner.Enabled = false;
                        }
                    }
                    else
                    {
                        chkWillMoveInOwner.Enabled = true;
                    }
                }
                else if (dtbWaitingCustomer.Rows.Count > 1 && IsMoveInCheckboxEnabled)
                {
                    chkWillMoveInOwner.Enabled = true;
                }
                else
                {
                    chkWillMoveInOwner.Enabled = false;
                }
            }
            grpFinalBillInformation.EnableControl(canEnable);
            grpProcessInfo.EnableControl(canEnable);
            grpGeneralInformation.EnableControl(canEnable);
            // This counts every contract row, while FormLoad counts only those with a positive
            // balance.
            btnChkOutStandingContracts.Enabled = canEnable && dtbContract.Rows.Count > 0;
            // The checkbox stays enabled after its own group is disabled, so the user can tick it
            // again.
            chkFinalBillForCustLoc.EnableControl(true);
            btnFinalDeposits.Enabled = canEnable && Deposits.Count > 0;
            if (canEnable)
            {
                // Group-wide enabling would otherwise leave every picker enabled regardless of
                // action, so the per-action rules are applied last.
                lcgAction_ComboBoxSelectedIndexChanged();
            }
        }

        /// <summary>
        /// Keeps the next-customer combo consistent with the move-in owner flag. Errors are shown
        /// rather than thrown, because the method runs from a checkbox event.
        /// </summary>
        private void SetMoveInCustNextOwnerEnabled()
        {
            try
            {
                if (chkWillMoveInOwner.Checked)
                {
                    if (dtbLocOwner.Rows.Count > 0)
                    {
                        // When the owner moves in, the combo is forced to the location owner and
                        // locked. Nothing changes when no owner row exists.
                        cmbCustomerID.SelectedValue = dtbLocOwner.Rows[0]["CustomerID"];
                        cmbCustomerID.Enabled = false;
                    }
                }
                else
                {
                    if (cmbCustomerID.SelectedValue != null)
                    {
                        // A non-positive selection is normalised to -1. For example, a selected
                        // value of 0 becomes -1 and the combo is unlocked.
                        if (Convert.ToInt32(cmbCustomerID.SelectedValue) <= 0)
                        {
                            cmbCustomerID.SelectedValue = -1;
                        }
                    }
                    cmbCustomerID.Enabled = true;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex, ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With a preferred date configured, every transaction date change asks the service for the
        /// matching due date.
        /// </summary>
        private void ldpTransactionDate_DatePickerValueChanged(object sender, EventArgs e)
        {
            if (intPreferredDateID != -1)
            {
                ldpDueDate.DatePickerValue = RemoteObjects.Invoke<ICompany, DateTime>(objCompany => objCompany.GetStatementPreferredDate(intPreferredDateID, ldpTransactionDate.DatePickerValue));
            }
        }
        #endregion

        /// <summary>
        /// Shows the deposits dialog seeded with the current collection. The result goes through
        /// the Deposits setter, which raises NotifyStateChange when a different collection comes
        /// back.
        /// </summary>
        private void btnFinalDeposits_Click(object sender, EventArgs e)
        {
            this.Deposits = FinalDepositApplicationController.Show(CustomerID, LocationID, Deposits, this);
        }
        /// <summary>
        /// Applies only when the final-bill box is checked and deposits exist. Every deposit then
        /// needs a method ID above zero; otherwise the check passes. For example, method IDs 1 and
        /// 0 fail and focus moves to the deposits button.
        /// </summary>
        private bool ValidateDepositOptions()
        {
            bool blnValid = chkFinalBillForCustLoc.Checked && Deposits != null && Deposits.Count > 0
                                    ? Deposits.All(p => p.DepositApplicationMethodID > 0) : true;
            if (!blnValid)
            {
                btnFinalDeposits.Focus();
                MessageBox.Show(this, "Please select the deposit apply method.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return blnValid;
        }

        #region LimitBuilder

        /// <summary>
        /// Builds the limits for the posting service. The customer and location are fixed, the bill
        /// status is 3, and the from and to dates both equal the transaction date. For two actions
        /// it also restricts transaction and deposit types.
        /// </summary>
        private BillProcessLimitOption GetBillingLimits()
        {
            var limits = new BillProcessLimitOption();
            limits.Company = new Company { CompanyID = AccessManager.CompanyID };
            limits.CurrentUser = AccessManager.User;
            limits.LimitOptionType = LimitType.FinalBill;
            limits.CustomerLocation = new Account { CustomerID = CustomerID, LocationID = LocationID };
            // Convert.ToByte throws OverflowException for values above 255. ProcessFinalBill calls
            // this only for actions 3 and 4.
            limits.Action = (BillingProcessAction)Convert.ToByte(lcgAction.ComboBoxSelectedValue);
            limits.CurrentUser = AccessManager.User;
            limits.BillStatuses = new ModelCollection<BillStatus> { new BillStatus { BillStatusID = 3 } };
            limits.TranDate = ldpTransactionDate.DatePickerValue.Date;
            limits.DueDate = ldpDueDate.DatePickerValue.Date;
            limits.OptionalDate = (ldpOptionalDate.DatePickerValue.Date);           
            limits.ToDate = limits.FromDate = limits.TranDate;
            
            if (limits.Action == BillingProcessAction.PostBillsAndCreateStatements
                || limits.Action == BillingProcessAction.BillCompany)
            {
                // The two restriction flags are combined with OR so that both the transaction type
                // list and the deposit type list apply. The statement date is the transaction
                // date.
                limits.TransactionOption = TransactionOptions.SpecificTransactionType;

                IEnumerable<TranType> defaultTransactionSelection = new[]
                                                                   {
                                                                       4, 3, 28, 29, 2, 33
                                                                   }.Select(p => new TranType { TranTypeID = p });
                limits.TranTypes = defaultTransactionSelection.ToModelCollection();

                limits.TransactionOption |= TransactionOptions.SpecificDepositType;

                IEnumerable<DepositTranMasterType> defaultDepositSelection = new[]
                                                               {
                                                                   6, 2
                                                               }.Select(
                                                                   p => new DepositTranMasterType { DepositTranMasterTypeID = p });
                limits.DepositTypes = defaultDepositSelection.ToModelCollection();

                limits.StatementDate = ldpTransactionDate.DatePickerValue.Date;
            }
            return limits;
        }

        /// <summary>
        /// Builds limits for the review dialog from the same fixed transaction and deposit type
        /// lists. The range is the transaction date alone, and TransType is set to -1.
        /// </summary>
        private PostTransactionLimitOption GetTransactionLimits()
        {
            var limits = new PostTransactionLimitOption();
            limits.Company = new Company { CompanyID = AccessManager.CompanyID };
            limits.CurrentUser = AccessManager.User;
            limits.LimitOptionType = LimitType.FinalBill;
            limits.CustomerLocation = new Account { CustomerID = CustomerID, LocationID = LocationID };
            limits.CurrentUser = AccessManager.User;
            limits.ToDate = limits.FromDate = ldpTransactionDate.DatePickerValue.Date;

            limits.TransactionOption = TransactionOptions.SpecificTransactionType;
            limits.TransType = -1;

            IEnumerable<TranType> defaultTransactionSelection = new[]
                                                               {
                                                                   4, 3, 28, 29, 2, 33
                                                               }.Select(p => new TranType { TranTypeID = p });
            limits.TranTypes = defaultTransactionSelection.ToModelCollection();
            limits.TransactionOption |= TransactionOptions.SpecificDepositType;

            IEnumerable<DepositTranMasterType> defaultDepositSelection = new[]
                                                           {
                                                               6, 2
                                                           }.Select(
                                                               p => new DepositTranMasterType { DepositTranMasterTypeID = p });
            limits.DepositTypes = defaultDepositSelection.ToModelCollection();


            return limits;
        }
        #endregion
    }
}
