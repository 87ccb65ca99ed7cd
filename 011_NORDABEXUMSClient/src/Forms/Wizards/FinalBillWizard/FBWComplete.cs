/*
 * Drives the last page of the final bill wizard. From it the user can preview or print the final
 * bill, preview a bill register, and optionally open a final payment when the wizard finishes.
 * Each report path builds one-row option tables for the account, company, dates and fixed filters,
 * and collects them in the shared ds data set. That set is serialized to XML for the remote report
 * service, and the returned data plus ds are handed to a NordabexReportBaseForm. Load must run
 * before the final bill buttons, because CreateTables builds the tables that path fills. The
 * report form is kept between clicks and is dropped when the address import fails or a printed
 * report is launched.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Forms.Payments;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using BillStatus = NORDABEX.UMS.Client.Utils.Enumerations.BillStatus;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using UtilityStatus = NORDABEX.UMS.Client.Utils.Enumerations.UtilityStatus;

namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    using Common = NORDABEX.UMS.Client.Common;
    using ReportType = NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum;
    using SecurityRights = NORDABEX.UMS.FWK.UI.UMSActivity;
    using AccessLevel = NORDABEX.UMS.FWK.UI.AccessPermission;

    /// <summary>
    /// Summary description for FBWComplete.
    /// </summary>
    public class FBWComplete : WizardPage
    {
        /// <summary>
        /// Reused by every GetLimitOptions call. Its tables are cleared first, so the set handed to
        /// Process holds only the current CustLoc table plus whatever Process and PrepareReport
        /// attach afterwards.
        /// </summary>
        private DataSet dsLimitOptionFilter = new DataSet("LimitOptions");        // This dataset contains the CustLoc City Options
        private NordabexLabel lblCompleteTitle1;
        private NordabexLabel lblCompleteTitle2;
        private NordabexButtonBase btnPrintBillRegister;
        private NordabexButtonBase btnPrintFinalBill;
        private NordabexButtonBase btnPreviewFinalBill;
        /// <summary>
        /// Its checked state decides whether btnFinish_Click opens the payment dialog. Its enabled
        /// state is set on Load, first by the balance check and then by the permission check.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkMakeFinalPayment;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Option tables for the final bill path are built once by CreateTables and refilled on
        /// each Process call. The register tables dtbTranMaster, dtbUtilityStatusFinal and
        /// dtbSortOrder are instead rebuilt on every register request by CreateBillRegisterTables.
        /// </summary>
        private DataTable dtbBillStatus;
        private DataTable dtbSortOrder;
        private DataTable dtbTranMaster;
        private DataTable dtbUtilityStatusFinal;
        private DataTable dtbStatementDate;
        private DataTable dtbAction;
        private DataTable dtbPrintOptions;
        private DataTable dtbSort;
        private DataTable dtbFromToDate;
        private DataTable dtbComment;
        private DataTable dtbAltered;
        /// <summary>
        /// Holds the last value written to a report parameter by SetParams; it is replaced for each
        /// parameter set.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        private DataTable dtbCompany;
        private DataTable dtbBillGroup;
        /// <summary>
        /// Shared request data set. Process and PrepareReport fill it for the final bill, and
        /// PrepareBillRegisterReport replaces it with a new set for the register. GetReportData and
        /// the register data call each send it as XML.
        /// </summary>
        DataSet ds;
        /// <summary>
        /// Hold the last values read by StatementFromDate and StatementToDate; the properties
        /// re-read the wizard source on every get rather than returning these.
        /// </summary>
        DateTime dtStatementFromDate;
        DateTime dtStatementToDate;
        /// <summary>
        /// Created on demand by PrepareReport or PrepareBillRegisterReport and reused across clicks
        /// until it is set back to null.
        /// </summary>
        private NordabexReportBaseForm objReportBase;

        /// <summary>
        /// Builds the controls only; the option tables are created later, when the page loads.
        /// </summary>
        public FBWComplete()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, and only when
            // InitializeComponent has created the container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblCompleteTitle1 = new NordabexLabel(this.components);
            this.lblCompleteTitle2 = new NordabexLabel(this.components);
            this.btnPrintFinalBill = new NordabexButtonBase();
            this.btnPrintBillRegister = new NordabexButtonBase();
            this.btnPreviewFinalBill = new NordabexButtonBase();
            this.chkMakeFinalPayment = new NordabexCheckBox(this.components);
            this.SuspendLayout();

            //lblCompleteTitle1
            this.lblCompleteTitle1.AutoSize = true;
            this.lblCompleteTitle1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCompleteTitle1.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCompleteTitle1.IsValueFromResource = true;
            this.lblCompleteTitle1.Location = new System.Drawing.Point(10, 20);
            this.lblCompleteTitle1.Name = "lblCompleteTitle1";
            this.lblCompleteTitle1.Size = new System.Drawing.Size(281, 23);
            this.lblCompleteTitle1.TabIndex = 0;
            this.lblCompleteTitle1.Tag = "lblFinalBillCompleteHeader";
            this.lblCompleteTitle1.Text = "Final Bill Wizard Completion";
            //
            // lblCompleteTitle2
            //
            this.lblCompleteTitle2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCompleteTitle2.AutoSize = false;
            this.lblCompleteTitle2.IsValueFromResource = true;
            this.lblCompleteTitle2.Location = new System.Drawing.Point(10, 100);
            this.lblCompleteTitle2.Name = "lblCompleteTitle2";
            this.lblCompleteTitle2.Size = new System.Drawing.Size(400, 46);
            this.lblCompleteTitle2.TabIndex = 1;
            this.lblCompleteTitle2.Tag = "lblFinalBillST1";
            this.lblCompleteTitle2.Text = "Clicking Finish will save the disconnection information and display the next app" +
                "ropriate window based on your selection.";
            //
            // btnPrintFinalBill
            //
            this.btnPrintFinalBill.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrintFinalBill.Image = null;
            this.btnPrintFinalBill.Location = new System.Drawing.Point(142, 266);
            this.btnPrintFinalBill.Name = "btnPrintFinalBill";
            this.btnPrintFinalBill.SelectNextWhenDisabled = true;
            this.btnPrintFinalBill.Size = new System.Drawing.Size(145, 23);
            this.btnPrintFinalBill.TabIndex = 3;
            this.btnPrintFinalBill.Tag = "btnPrintFinalBill";
            this.btnPrintFinalBill.Text = "Print Final Bill";
            this.btnPrintFinalBill.Click += new System.EventHandler(this.btnPrintFinalBill_Click);
            //
            // btnPreviewFinalBill
            //
            this.btnPreviewFinalBill.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPreviewFinalBill.Image = null;
            this.btnPreviewFinalBill.Location = new System.Drawing.Point(142, 216);
            this.btnPreviewFinalBill.Name = "btnPreviewFinalBill";
            this.btnPreviewFinalBill.SelectNextWhenDisabled = true;
            this.btnPreviewFinalBill.Size = new System.Drawing.Size(145, 23);
            this.btnPreviewFinalBill.TabIndex = 3;
            this.btnPreviewFinalBill.Tag = "btnPreviewFinalBill";
            this.btnPreviewFinalBill.Text = "Preview Final Bill";
            this.btnPreviewFinalBill.Click += new System.EventHandler(this.btnPreviewFinalBill_Click);
            // 
            // btnPrintBillRegister
            // 
            this.btnPrintBillRegister.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrintBillRegister.Image = null;
            this.btnPrintBillRegister.Location = new System.Drawing.Point(142, 166);
            this.btnPrintBillRegister.Name = "btnPrintBillRegister";
            this.btnPrintBillRegister.SelectNextWhenDisabled = true;
            this.btnPrintBillRegister.Size = new System.Drawing.Size(145, 23);
            this.btnPrintBillRegister.TabIndex = 2;
            this.btnPrintBillRegister.Tag = "btnBillRegister";
            this.btnPrintBillRegister.Text = "Print Bill Register";
            this.btnPrintBillRegister.Click += new System.EventHandler(this.btnPrintBillRegister_Click);
            // 
            // chkMakeFinalPayment
            // 
            this.chkMakeFinalPayment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMakeFinalPayment.Location = new System.Drawing.Point(142, 315);
            this.chkMakeFinalPayment.Name = "chkMakeFinalPayment";
            this.chkMakeFinalPayment.Size = new System.Drawing.Size(144, 24);
            this.chkMakeFinalPayment.TabIndex = 4;
            this.chkMakeFinalPayment.Tag = "chkMakeFinalPayment";
            this.chkMakeFinalPayment.Text = "Make Final Payment";
            this.chkMakeFinalPayment.Checked = false;
            //
            // FBWComplete
            //
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkMakeFinalPayment);
            this.Controls.Add(this.btnPrintFinalBill);
            this.Controls.Add(this.btnPreviewFinalBill);
            this.Controls.Add(this.btnPrintBillRegister);
            this.Controls.Add(this.lblCompleteTitle2);
            this.Controls.Add(this.lblCompleteTitle1);
            this.DockPadding.Left = 175;
            this.DockPadding.Top = 75;
            this.Location = new System.Drawing.Point(175, 75);
            this.Name = "FBWComplete";
            this.Size = new System.Drawing.Size(425, 403);
            this.ResumeLayout(false);
            this.Load += new System.EventHandler(this.FBWComplete_Load);
        }
        #endregion

        private DateTime StatementFromDate
        {
            get
            {
                // Reads MoveOutDate from the first ServiceData row, with the time cut to midnight.
                // This throws if that table has no rows or the value cannot be converted to a
                // date.
                dtStatementFromDate = Convert.ToDateTime(this.Wizard.WizardSource.Tables["ServiceData"].Rows[0]["MoveOutDate"]).Date;
                return dtStatementFromDate;
            }
        }

        private DateTime StatementToDate
        {
            get
            {
                // Same source as StatementFromDate, so a from/to pair built from these two
                // properties spans one day, the move-out date.
                dtStatementToDate = Convert.ToDateTime(this.Wizard.WizardSource.Tables["ServiceData"].Rows[0]["MoveOutDate"]).Date;
                return dtStatementToDate;
            }
        }

        private DateTime TransactionDate
        {
            get
            {
                // Transaction date from the first ServiceData row, with the time removed. It is
                // used as both the start and the end of every date range this page sends, so each
                // report covers one day; a value of that day at 14:30 becomes that day at 00:00.
                return Convert.ToDateTime(this.Wizard.WizardSource.Tables["ServiceData"].Rows[0]["TransactionDate"]).Date;
            }
        }
        /// <summary>
        /// Called when the wizard screen becomes active.
        /// </summary>
        /// <returns>True if the page can be shown; false if another page should be shown.</returns>
        public override bool OnSetActive()
        {
            // Next is hidden and Cancel disabled, while Finish is moved into place and wired to
            // btnFinish_Click, which handles the payment option and closes the wizard.
            this.Wizard.SetWizardButtons(WizardButton.Finish);
            this.Wizard.btnFinish.Location = new System.Drawing.Point(424, 20);
            this.Wizard.btnNext.Visible = false;
            this.Wizard.btnFinish.Visible = true;
            this.Wizard.btnFinish.Click += this.btnFinish_Click;
            this.Wizard.btnCancel.Enabled = false;
            this.Wizard.FinishFormActive = true;
            return true;
        }

        
        private void FBWComplete_Load(object sender, System.EventArgs e)
        {
            // The balance check runs first and the permission check second. A user at VIEW level
            // or below therefore ends with the box unchecked and disabled, even when a positive
            // balance had enabled it.
            CheckCustomerBalance();

            if (AccessManager.GetPermission((int)SecurityRights.Final_Bill_Wizard_Make_Final_Payment) <= (int)AccessLevel.VIEW)
            {
                this.chkMakeFinalPayment.Checked = false;
                this.chkMakeFinalPayment.Enabled = false;
            }

            // The final bill option tables must exist before Process runs. Because they are built
            // here, Print and Preview depend on Load having completed.
            CreateTables();
        }

        private void CheckCustomerBalance()
        {
            // Starts unchecked on every call, so a payment is opened only when the user ticks the
            // box.
            chkMakeFinalPayment.Checked = false;
            try
            {
                // Asks the remote customer service for the balance of the wizard's location and
                // customer.
                var dt = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer =>
                          objCustomer.ListCustomerBalance(this.Wizard.LocationID, this.Wizard.CustomerID)
                          );

                // With a null or empty result, the enabled state is left as it was. The Balance
                // value is cast straight to decimal, so a null or differently typed value throws
                // and is reported by the general handler below.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // A zero or negative balance disables the payment option, and any amount above
                    // zero enables it; for example, -5.00 disables it and 0.01 enables it.
                    if ((decimal)dt.Rows[0]["Balance"] <= 0)
                        this.chkMakeFinalPayment.Enabled = false;
                    else
                        this.chkMakeFinalPayment.Enabled = true;
                }
            }
            catch (FacadeException Ex)
            {
                // Service errors show their own message, and any other error is mapped through
                // CustomMessage to a general error text. No exception leaves this method.
                MessageBox.Show(this.Wizard,
                    Ex.Message,
                    this.Wizard.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Wizard,
                    Common.CustomMessage.Get(ex, ErrorType.General),
                    this.Wizard.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// This Event-Handler is called when user hits Print Final Bill button in completion wizard.
        /// </summary>
        private void btnPrintFinalBill_Click(object sender, System.EventArgs e)
        {
            // Print and Preview both go through Process, which builds the shared options, calls
            // PrepareReport and handles its own errors.
            this.Process(ReportAction.Print);
        }
        /// <summary>
        /// This Event-Handler is called when user hits Preview Final Bill button in completion wizard.
        /// </summary>
        private void btnPreviewFinalBill_Click(object sender, System.EventArgs e)
        {
            this.Process(ReportAction.Preview);
        }
        /// <summary>
        /// This Event-Handler is called when user hits Print Bill Register button in completion wizard.
        /// </summary>
        private void btnPrintBillRegister_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Register errors are caught here, since PrepareBillRegisterReport has no handler
                // of its own.
                this.PrepareBillRegisterReport();
            }
            catch (FacadeException Ex)
            {
                MessageBox.Show(this.Wizard,
                    Ex.Message,
                    this.Wizard.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Wizard,
                    Common.CustomMessage.Get(ex, ErrorType.General),
                    this.Wizard.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// This function gathers the report options and prepares the final bill report.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private int Process(ReportAction action)
        {
            try
            {
                // ds becomes the same object as dsLimitOptionFilter, whose tables were just reset
                // to a single CustLoc table. The option tables below can therefore be attached
                // again without a duplicate-name error from a previous run.
                ds = GetLimitOptions();

                // Gets the options which are common to all Reporting Events.
                GetBillType();

                // GetBillType and GetBillGroup add a row without clearing first. Rows from an
                // earlier run are removed by ds.Clear in the finally block, because these tables
                // are attached to ds at that point.
                ds.Tables.Add(dtbBillStatus);

                GetComment();
                ds.Tables.Add(dtbComment);

                GetAltered();
                ds.Tables.Add(dtbAltered);

                GetAction();
                ds.Tables.Add(dtbAction);

                GetCompany();
                ds.Tables.Add(dtbCompany);

                GetBillGroup();     
                ds.Tables.Add(dtbBillGroup);

                GetSortBy();     
                // A DataSet rejects a second table with the same name, so any existing SortBy
                // table is removed before the current one is attached.
                if (ds.Tables.Contains(dtbSort.TableName))
                    ds.Tables.Remove(dtbSort.TableName);
                ds.Tables.Add(dtbSort);

                // Calculates and Prepares the reports
                PrepareReport(action);

                return 0;
            }
            catch (FacadeException Ex)
            {
                MessageBox.Show(this.Wizard,
                    Ex.Message,
                    this.Wizard.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Wizard,
                    Common.CustomMessage.Get(ex, ErrorType.General),
                    this.Wizard.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // DataSet.Clear removes the rows of every attached table but keeps the tables,
                // including the two that PrepareReport adds. The next GetLimitOptions call
                // detaches them.
                this.ds.Clear();
            }
            // Success returns 0 above, and a caught error ends here with (int)DialogResult.None,
            // whose value is also 0.
            return (int)DialogResult.None;

        }

        /// <summary>
        /// This function returns the Dataset containing Chosen Limit Options
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetLimitOptions()
        {
            try
            {
                // Detaches the tables attached on an earlier run, so Process can add them again; a
                // DataTable can belong to only one DataSet.
                dsLimitOptionFilter.Tables.Clear();

                DataTable dtCustCity = new DataTable("CustLoc");

                dtCustCity.Columns.Add("AccountNo", typeof(System.String));
                dtCustCity.Columns.Add("LocationNo", typeof(System.String));

                DataRow drCustCity = dtCustCity.NewRow();
                // Using the account no and the city no from the data
                // gets all the customers which match
                // The customer numbers are sent as selected by the user.

                drCustCity["LocationNo"] = this.Wizard.LocationNo;
                // One row holding the customer account and location chosen earlier in the wizard.
                drCustCity["AccountNo"] = this.Wizard.AccountNo;
                dtCustCity.Rows.Add(drCustCity);

                // A copy is added, so the data set owns its own CustLoc table, separate from the
                // local one.
                dsLimitOptionFilter.Tables.Add(dtCustCity.Copy());

                return dsLimitOptionFilter;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this.Wizard,
                    Common.CustomMessage.Get(Ex, ErrorType.General),
                    this.Wizard.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // Callers receive null after the error message has been shown.
                return null;
            }
        }

        private void GetSortBy()
        {
            // Leaves a single row that sorts by the customer account number column, with the label
            // shown on the report.
            dtbSort.Clear();
            dtbSort.Clear();

            //Reset the value of dtbSortBy by adding a new row
            DataRow drNewRow = dtbSort.NewRow();
            drNewRow["OrderBy"] = "tblCustomer.AccountNo";
            drNewRow["OrderByDisplay"] = "Customer No.";
            dtbSort.Rows.Add(drNewRow);
        }

        private void GetAltered()
        {
            dtbAltered.Clear();
            DataRow drAltered = dtbAltered.NewRow();

            // The alteration stamp is today's date without time and the logged-in user's ID
            // number.
            drAltered["DateAltered"] = System.DateTime.Today.Date;
            drAltered["UserAltered"] = NORDABEXInit.UserIDNo;

            dtbAltered.Rows.Add(drAltered);
        }

        private void GetAction()
        {
            dtbAction.Clear();
            DataRow drAction = dtbAction.NewRow();
            // Fixed action code sent with every final bill request from this page.
            drAction["ActionID"] = 4;
            dtbAction.Rows.Add(drAction);
        }

        private void GetCompany()
        {
            dtbCompany.Clear();
            DataRow drCompany = dtbCompany.NewRow();

            //** Company
            drCompany["CompanyID"] = this.Wizard.CompanyID;
            dtbCompany.Rows.Add(drCompany);
        }

        private void GetBillGroup()
        {
            DataRow drBillGroup = dtbBillGroup.NewRow();
            // The column is typed Byte, so the wizard's IsBillGroup value is converted to a byte
            // when it is stored.
            drBillGroup["IsBillGroup"] = this.Wizard.IsBillGroup;

            dtbBillGroup.Rows.Add(drBillGroup);
        }

        private void GetComment()
        {
            dtbComment.Clear();
            DataRow drComments = dtbComment.NewRow();

            // An empty comment row, so the request always carries a Comments table with one row.
            drComments["Comment"] = "";

            dtbComment.Rows.Add(drComments);
        }

        private void GetBillType()
        {
            DataRow drBillStatus = dtbBillStatus.NewRow();

            // Marks the request as a final bill through the FINAL bill status ID.
            drBillStatus["BillStatusID"] = (int) BillStatus.FINAL;

            dtbBillStatus.Rows.Add(drBillStatus);
        }


        private void GetStatementDate()
        {
            dtbStatementDate.Clear();

            DataRow drStatementDate = dtbStatementDate.NewRow();

            // The statement date is the move-out date, and the due date comes from the first
            // CalculationData row. Both are formatted as short date strings, dropping any time of
            // day, before being stored in DateTime columns. This throws if either table has no
            // rows.
            drStatementDate["StmtDate"] = Convert.ToDateTime(Wizard.WizardSource.Tables["ServiceData"].Rows[0]["MoveOutDate"]).ToShortDateString();
            drStatementDate["DueDate"] = Convert.ToDateTime(Wizard.WizardSource.Tables["CalculationData"].Rows[0]["DueDate"]).ToShortDateString();
            dtbStatementDate.Rows.Add(drStatementDate);
        }



        private void GetStatementFromToDate()
        {
            dtbFromToDate.Clear();
            DataRow drStatementFromToDate = dtbFromToDate.NewRow();

            // Both ends of the statement range are the transaction date, so the statement covers a
            // single day. The Statement table's StmtDate uses MoveOutDate instead.
            drStatementFromToDate["StmtDateFrom"] = TransactionDate;
            drStatementFromToDate["StmtDateThrough"] = TransactionDate;
            dtbFromToDate.Rows.Add(drStatementFromToDate);
        }

        private void CreateTables()
        {
            try
            {
                // The table and column names become element names in the XML that GetReportData
                // sends, so renaming one changes the request the service receives.
                dtbBillStatus = new DataTable("tblBillStatus");
                dtbBillStatus.Columns.Add(new DataColumn("BillStatusID", typeof(System.Int32)));

                dtbStatementDate = new DataTable("Statement");
                dtbStatementDate.Columns.Add(new DataColumn("StmtDate", typeof(System.DateTime)));
                dtbStatementDate.Columns.Add(new DataColumn("DueDate", typeof(System.DateTime)));

                dtbFromToDate = new DataTable("tblStatement");
                dtbFromToDate.Columns.Add(new DataColumn("StmtDateFrom", typeof(System.DateTime)));
                dtbFromToDate.Columns.Add(new DataColumn("StmtDateThrough", typeof(System.DateTime)));

                dtbComment = new DataTable("Comments");
                dtbComment.Columns.Add(new DataColumn("Comment", typeof(System.String)));

                dtbAltered = new DataTable("Altered");
                dtbAltered.Columns.Add(new DataColumn("DateAltered", typeof(System.DateTime)));
                dtbAltered.Columns.Add(new DataColumn("UserAltered", typeof(System.Int32)));

                dtbAction = new DataTable("Action");
                dtbAction.Columns.Add(new DataColumn("ActionID", typeof(System.Int32)));

                dtbCompany = new DataTable("Company");
                dtbCompany.Columns.Add(new DataColumn("CompanyID", typeof(System.Int32)));

                dtbPrintOptions = new DataTable("PrintOptions");
                dtbPrintOptions.Columns.Add(new DataColumn("IsCreditBalance", typeof(System.Boolean)));
                dtbPrintOptions.Columns.Add(new DataColumn("IsZeroBalance", typeof(System.Boolean)));
                dtbPrintOptions.Columns.Add(new DataColumn("IsAutoPayment", typeof(System.Boolean)));
                dtbPrintOptions.Columns.Add(new DataColumn("IsDuplicate", typeof(System.Boolean)));
                dtbPrintOptions.Columns.Add(new DataColumn("IsEmail", typeof(System.Boolean)));
                dtbPrintOptions.Columns.Add(new DataColumn("IsCertifyAddress", typeof(System.Boolean)));
                dtbPrintOptions.Columns.Add(new DataColumn("SortByID", typeof(System.String)));

                dtbBillGroup = new DataTable("BillGroup");
                // IsBillGroup is typed as a byte, not a boolean.
                dtbBillGroup.Columns.Add(new DataColumn("IsBillGroup", typeof(System.Byte)));

                // Uses the same table name, SortBy, as dtbSortOrder on the register path.
                dtbSort = new DataTable("SortBy");
                dtbSort.Columns.Add(new DataColumn("OrderBy", typeof(System.String)));
                dtbSort.Columns.Add(new DataColumn("OrderByDisplay", typeof(System.String)));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Wizard,
                    Common.CustomMessage.Get(ex, ErrorType.General),
                    this.Wizard.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// This event is called when the finish button of the wizard is clicked.
        /// </summary>
        /// <param name="sender">sender object (Wizard)</param>
        /// <param name="e">EventArgs</param>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            // The payment dialog for the wizard's customer and location is requested before the
            // wizard is closed.
            if (chkMakeFinalPayment.Checked)
                NewPaymentController.ShowDialog(this, this.Wizard.CustomerID, Wizard.LocationID);

            this.Wizard.FinishFormClosing = true;

            this.Wizard.Close();
        }

        /// <summary>
        /// This function prepares the report based on user selections
        /// </summary>
        /// <param name="reportAction">Action enum for what to do with the report(s)</param>
        /// <returns>always 0</returns>
        private byte PrepareReport(ReportAction reportAction)
        {
            // Reuses the report form left from an earlier click unless it was set to null.
            if (objReportBase == null)
                objReportBase = new NordabexReportBaseForm(true);

            // Without an imported address, no report is built. The form is discarded so that the
            // next click constructs a new one, and 0 is returned.
            if (!objReportBase.AddressImported)
            {
                MessageBox.Show(this.Wizard.Parent,
                    Globalization.GetMessage(ClientExceptionName.NDE_COULD_NOT_FIND_ADDRESS_USING_SOURCE),
                    this.Wizard.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None);

                objReportBase = null;
                return 0;
            }

            objReportBase.UserID = NORDABEXInit.UserIDNo;
            objReportBase.SessionId = NORDABEXInit.SessionID;
            // Convert.ToInt32(false) is 0, so duplicates for contacts are turned off.
            objReportBase.DuplicateForContacts = (Convert.ToInt32(false));

            // The paper source comes from the per-user client setting BillPaperSource.
            objReportBase.PaperSource = NORDABEX.UMS.Client.Settings.Controllers.ClientSettingsManager.GetApplicationSettingValue("BillPaperSource", UMS.FWK.UI.AccessManager.UserIDNo);

            // When address certification is on, the form receives the wizard's parent form as its
            // OpenForm.
            if (objReportBase.CerifyAddress)
            {
                objReportBase.OpenForm = this.Wizard.ParentForm;
            }

            // The statement tables are attached only now, after Process has added the rest, so the
            // XML sent by GetReportData holds every option table. GetStatementDate and
            // GetStatementFromToDate clear their own rows first.
            GetStatementDate();
            ds.Tables.Add(dtbStatementDate);

            GetStatementFromToDate();
            ds.Tables.Add(dtbFromToDate);

            DataTable dt = RemoteObjects.Invoke<IReport, DataTable>(objReport =>
                            objReport.GetReportListDetail((int)ReportType.FBWComplete)
                            );

            // The query ID stays 0 unless the report list returns a row, in which case it is taken
            // from the first row's ReportQueryID.
            int intQueryID = 0;
            if (dt.Rows.Count != 0)
            {
                intQueryID = (int)dt.Rows[0]["ReportQueryID"];
            }

            ReportDocument report = new ReportDocument();
            objReportBase.Text = string.Empty;
            // The new ReportDocument is replaced by the company-specific document for the final
            // bill report type. A null result skips generation, but the print bookkeeping below
            // still runs.
            report = Utilities.GetReportDocument((int)ReportType.FBWComplete, this.Wizard.CompanyID, 0);

            // Fetched before the null check, so the service call happens even when no report
            // document was found.
            var dsReport = GetReportData();

            if (report != null)
            {
                objReportBase.GenerateReport(reportAction, dsReport, report, this.ds);
            }

            if (reportAction == ReportAction.Print)
            {
                //Updating the printflag for Each Customer Statement
                ArrayList arrStatementID = new ArrayList();
                // Collects each distinct StatementID as a string; for example, rows with IDs 7, 7
                // and 9 give the list 7, 9.
                for (int i = 0; i < dsReport.Tables[0].Rows.Count; i++)
                {
                    if (!arrStatementID.Contains(dsReport.Tables[0].Rows[i]["StatementID"].ToString()))
                        arrStatementID.Add(dsReport.Tables[0].Rows[i]["StatementID"].ToString());
                }

                // Print flags are updated only when the form reports a successful print. The IDs
                // are joined with commas, for example "7,9", and sent with the current user's ID.
                if (objReportBase.PrintSuccessful)
                {
                    //Collapse the remaining memory used by Arraylist.
                    arrStatementID.TrimToSize();

                    string[] objStatements = new string[arrStatementID.Count];

                    for (int i = 0; i < arrStatementID.Count; i++)
                    {
                        objStatements[i] = arrStatementID[i].ToString();
                    }

                    RemoteObjects.Invoke<IReport>(objReport =>
                    objReport.UpdateStatementPrintFlag(String.Join(",", objStatements), AccessManager.UserIDNo)
                    );
                }

                // After a launched print, the field is cleared so the next click creates a new
                // form; previews keep the existing form.
                if (objReportBase.ReportLaunched)
                    objReportBase = null;
            }

            return 0;
        }

        private DataSet GetReportData()
        {
            // Sends the option XML for the final bill report type and the wizard's company, with
            // the transaction date as both ends of the range and the ReportQueryID held by
            // Common.Utilities.
            return RemoteObjects.Invoke<IReport, DataSet>(
            objReport =>
            objReport.GetStatementReportData((int)ReportType.FBWComplete,
                                             this.Wizard.CompanyID,
                                             this.ds.GetXml(),
                                             true,
                                             true,
                                             true,
                                             false,
                                             false,
                                             TransactionDate,
                                             TransactionDate,
                                             Common.Utilities.ReportQueryID,
                                             true,
                                             true,
                                             false,
                                             false)
            );
        }

        /// <summary>
        /// This method prepares the report.
        /// </summary>
        private void PrepareBillRegisterReport()
        {
            // The report form is shared with the final bill path, so a form left by Print or
            // Preview is reused here.
            if (objReportBase == null)
                objReportBase = new NordabexReportBaseForm(true);

            // Both branches end with a new, empty ds. Tables attached by the final bill path stay
            // with dsLimitOptionFilter and are not part of the register request.
            if (ds == null)
                ds = new DataSet();
            else
            {
                ds = null;
                ds = new DataSet();
            }

            // Order matters: CreateBillRegisterTables must run before GetUtilityStatusFinal and
            // GetTranMasterDates, which fill the tables it creates. Each of the other steps
            // attaches its table to the new ds.
            GetBillRegisterLimitOptions();
            CreateBillRegisterTables();
            GetBillRegisterCompany();
            GetUtilityStatusFinal();
            GetTranMasterDates();

            int intReportTypeID = (int)ReportType.BillRegisterOfChargesReport;

            DataTable dt = RemoteObjects.Invoke<IReport, DataTable>(objReport =>
                            objReport.GetReportListDetail(intReportTypeID)
                            );

            int intQueryID = 0;

            if (dt.Rows.Count != 0)
            {
                intQueryID = (int)dt.Rows[0]["ReportQueryID"];
            }

            // SetParams is subscribed to SetParameters so the form can call it to set the report's
            // from and to date parameters.
            NordabexReportBaseForm.SetObjectParams objParamsDelegate = new NordabexReportBaseForm.SetObjectParams(SetParams);
            objReportBase.SetParameters += objParamsDelegate;
            objReportBase.Text = string.Empty;

            ReportDocument objReportDoc = new ReportDocument();
            objReportDoc = Utilities.GetReportDocument(intReportTypeID, this.Wizard.CompanyID, 3);
            if (objReportDoc != null)
            {
                // Fetches register data for the transaction date only, filtered by the XML of the
                // option tables. The register is always generated with the Preview action.
                DataSet objInnerDataSet = RemoteObjects.Invoke<IReport, DataSet>(objReport =>
                    objReport.GetReportDataZendeRiaRegister(intReportTypeID,
                                                           this.Wizard.CompanyID,
                                                           this.ds.GetXml(),
                                                           TransactionDate,
                                                           TransactionDate,
                                                           true, true, true,
                                                           Common.Utilities.ReportQueryID)
                    );
                this.objReportBase.GenerateReport(ReportAction.Preview, objInnerDataSet, objReportDoc, this.ds);
            }
        }
        /// <summary>
        /// This function create the tables needed for the limit options
        /// </summary>
        private void CreateBillRegisterTables()
        {
            // Fresh tables are created on every call, so rows from an earlier register request
            // never carry over.
            dtbTranMaster = new DataTable("tblTranMaster");
            dtbTranMaster.Columns.Add(new DataColumn("TranDateFrom", typeof(System.DateTime)));
            dtbTranMaster.Columns.Add(new DataColumn("TranDateThrough", typeof(System.DateTime)));

            dtbUtilityStatusFinal = new DataTable("tblUtility");
            dtbUtilityStatusFinal.Columns.Add(new DataColumn("UtilityStatusID", typeof(System.Int32)));
            dtbUtilityStatusFinal.Columns.Add(new DataColumn("UtilityStatus", typeof(System.String)));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add(new DataColumn("OrderBy", typeof(System.String)));
            dtbSortOrder.Columns.Add(new DataColumn("OrderByDisplay", typeof(System.String)));
        }

        private void GetUtilityStatusFinal()
        {
            DataRow dr = null;

            dr = dtbUtilityStatusFinal.NewRow();
            // Restricts the utility status to FINAL, sending both the numeric ID and the enum
            // member name, which Enum.GetName returns as the text FINAL.
            dr["UtilityStatusID"] = (int)UtilityStatus.FINAL;
            dr["UtilityStatus"] = Enum.GetName(typeof(UtilityStatus), UtilityStatus.FINAL);
            dtbUtilityStatusFinal.Rows.Add(dr);

            ds.Tables.Add(dtbUtilityStatusFinal);
        }

        private void GetTranMasterDates()
        {
            DataRow dr = dtbTranMaster.NewRow();

            // Both ends of the transaction range are the transaction date, giving a one-day
            // register.
            dr["TranDateFrom"] = TransactionDate;
            dr["TranDateThrough"] = TransactionDate;

            dtbTranMaster.Rows.Add(dr);

            ds.Tables.Add(dtbTranMaster);
        }

        private void GetOrderBy()
        {
            DataRow dr = this.dtbSortOrder.NewRow();
            // The OrderBy column is typed string, so the 1 is stored as "1", and the column name
            // goes into OrderByDisplay. This needs CreateBillRegisterTables and a non-null ds
            // first.
            dr["OrderBy"] = 1; //We are Supporting report by Account No Only Now

            dr["OrderByDisplay"] = "tblCustomer.AccountNo";
            this.dtbSortOrder.Rows.Add(dr);

            ds.Tables.Add(dtbSortOrder);
        }

        private void GetBillRegisterLimitOptions()
        {
            DataTable dt = new DataTable("CustLoc");

            dt.Columns.Add(new DataColumn("AccountNo", typeof(System.String)));
            dt.Columns.Add(new DataColumn("LocationNo", typeof(System.String)));

            DataRow dr = dt.NewRow();

            // Columns are set by position, index 0 being AccountNo and 1 LocationNo, so the order
            // of the Add calls above must stay as it is.
            dr[0] = this.Wizard.AccountNo;
            dr[1] = this.Wizard.LocationNo;

            dt.Rows.Add(dr);

            ds.Tables.Add(dt);
        }

        private void GetBillRegisterCompany()
        {
            // Built locally, not from dtbCompany, which may still be attached to
            // dsLimitOptionFilter; a table can belong to only one DataSet.
            DataTable dt = new DataTable("Company");

            dt.Columns.Add(new DataColumn("CompanyID", typeof(System.Int32)));
            DataRow dr = dt.NewRow();

            dr["CompanyID"] = this.Wizard.CompanyID;

            dt.Rows.Add(dr);

            ds.Tables.Add(dt);
        }

        private void SetParams()
        {
            // Looks up each parameter by name in the main report, passing null as the report name,
            // and skips any that are missing. A found parameter has its current values replaced by
            // a single discrete value, the transaction date, so prmFromDate and prmToDate end up
            // equal.
            ParameterField objField = this.objReportBase.Report.ParameterFields.Find("prmFromDate", null);

            if (objField != null)
            {
                objField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = TransactionDate;
                objField.CurrentValues.Add(objDiscerete);
            }
            objField = null;
            objField = this.objReportBase.Report.ParameterFields.Find("prmToDate", null);
            if (objField != null)
            {

                objField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = TransactionDate;
                objField.CurrentValues.Add(objDiscerete);
            }
        }
    }
}
