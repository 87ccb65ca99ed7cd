/*
 * Loads account-level budget rows from the billing service into a grid where only the new budget
 * column can be edited, and sends edits, deletions and print requests back to the remote services.
 * FormLoad builds the grid's table style first, then PopulateGrid fetches rows filtered by the
 * LimitOptions dataset (sent as XML) and renames the first table "ReviewBudgets". The table style,
 * the data bindings and EnableButtons all look the table up by that name. Save, Delete All and
 * Print send copies of the shared ds, and Delete sends the table from grdReviewBudget.EditRow().
 * Save and both deletes reload through PopulateGrid, and a facade error with the
 * conflicting-updates code forces a reload and a form status reset.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class ReviewAccountLevelBudgets : NordabexBaseEditForm
    {
        #region Private/Public Variables
        /// <summary>
        /// Holds the last result of ListBudgetBill; its renamed first table is the grid's and
        /// form's data source, so in-grid edits land here and Save, Print and Delete All send
        /// copies of it.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Detached copy of the fetched first table, taken before the rename, so it keeps the
        /// server's table name; it is replaced on every reload.
        /// </summary>
        DataTable dtbReview = new DataTable();
        /// <summary>
        /// A new report host is created on each Print click.
        /// </summary>
        NordabexReportBaseForm objReportBase;
        /// <summary>
        /// Filter criteria whose XML is the only argument to ListBudgetBill, so callers set it
        /// through LimitOptions before the form loads; it starts as an empty DataSet.
        /// </summary>
        private DataSet dsLimitOptions = new DataSet();
        private System.ComponentModel.IContainer components;
        private NordabexGroupBox grpReviewEdit;
        private NordabexLblCurTxtGrp ltgCalculatedBudget;
        private NordabexLblCurTxtGrp ltgCurrentBalance;
        private NordabexLblCurTxtGrp ltgBudgetBalance;
        private NordabexLblCurTxtGrp ltgBudgetCharges;
        private NordabexLblCurTxtGrp ltgActualCharges;
        private NordabexDataGridBaseEx grdReviewBudget;
        #endregion
        #region Buttons
        private NordabexButtonBase btnSave;
        private NordabexButtonBase btnDelete;
        private NordabexButtonBase btnDeleteAll;
        private NordabexButtonBase btnPrint;
        #endregion
        #region Public Properties
        /// <summary>
        /// Exposes the filter dataset by reference; changes made after loading take effect only on
        /// the next PopulateGrid.
        /// </summary>
        public DataSet LimitOptions
        {
            get { return dsLimitOptions; }
            set { dsLimitOptions = value; }
        }
        #endregion
        public ReviewAccountLevelBudgets()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The style is added before data is bound, and its MappingName matches the name
        /// PopulateGrid gives the table; errors are shown in a message box and not rethrown.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                this.grdReviewBudget.ReadOnly = false;
                this.ApplyGridStyles();
                this.PopulateGrid();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exe)
            {
                MessageBox.Show(this, CustomMessage.Get(exe, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public void PopulateGrid()
        {
            try
            {
                // The whole dataset is replaced, so any unsaved edits in the grid are discarded on
                // every reload.
                ds = RemoteObjects.Invoke<IBilling, DataSet>(objBilling => objBilling.ListBudgetBill(dsLimitOptions.GetXml()));

                this.grdReviewBudget.ReadOnly = false;

                // Copied before the rename below, so the copy keeps the table name returned by the
                // service.
                dtbReview = ds.Tables[0].Copy();
                // The rename is required because the table style, DataMember and EnableButtons all
                // use "ReviewBudgets"; if the service returns no tables, Tables[0] throws and the
                // catch below shows the unhandled-error message.
                ds.Tables[0].TableName = "ReviewBudgets";

                grdReviewBudget.DataSource = ds.Tables["ReviewBudgets"];
                // Runs after ds is replaced, so the button states reflect the rows just loaded.
                this.EnableButtons();

                // DataSource and DataMember are both assigned before SetDataBindings is called.
                DataSource = ds;

                DataMember = "ReviewBudgets";
                SetDataBindings();
                // Stops the grid offering a blank new row, so rows come only from the server.
                ds.Tables["ReviewBudgets"].DefaultView.AllowNew = false;

                // The five summary boxes are disabled after every load, on top of their read-only
                // text boxes set in the designer.
                this.ltgActualCharges.EnableControl(false);
                this.ltgBudgetBalance.EnableControl(false);
                this.ltgCalculatedBudget.EnableControl(false);
                this.ltgCurrentBalance.EnableControl(false);
                this.ltgBudgetCharges.EnableControl(false);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exe)
            {
                MessageBox.Show(this, CustomMessage.Get(exe, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void ApplyGridStyles()
        {
            // The style is built in code; its MappingName must equal the bound table's name or
            // none of the column settings below apply.
            DataGridTableStyle tableStyle = new DataGridTableStyle();

            tableStyle.RowHeadersVisible = false;
            tableStyle.ReadOnly = false;
            tableStyle.MappingName = "ReviewBudgets";

            DataGridColumnStyle RouteNo = new DataGridStringColumn();
            RouteNo.MappingName = "RouteNo";
            RouteNo.HeaderText = "RouteNo";
            RouteNo.ReadOnly = true;
            RouteNo.Width = 80;
            tableStyle.GridColumnStyles.Add(RouteNo);

            DataGridColumnStyle LocationNo = new DataGridStringColumn();
            LocationNo.MappingName = "LocationNo";
            LocationNo.HeaderText = "LocationNo";
            LocationNo.ReadOnly = true;
            LocationNo.Width = 100;
            tableStyle.GridColumnStyles.Add(LocationNo);

            DataGridColumnStyle AccountNo = new DataGridStringColumn();
            AccountNo.MappingName = "AccountNo";
            AccountNo.HeaderText = "AccountNo";
            AccountNo.ReadOnly = true;
            AccountNo.Width = 95;
            tableStyle.GridColumnStyles.Add(AccountNo);

            DataGridColumnStyle CustomerID = new DataGridIntegerColumn();
            CustomerID.MappingName = "CustomerID";
            CustomerID.ReadOnly = true;
            CustomerID.HeaderText = "CustomerID";
            // Width 0 keeps CustomerID and, below, LocationID in the style while giving them no
            // visible width.
            CustomerID.Width = 0;
            tableStyle.GridColumnStyles.Add(CustomerID);

            DataGridColumnStyle LocationID = new DataGridIntegerColumn();
            LocationID.MappingName = "LocationID";
            LocationID.HeaderText = "LocationID";
            LocationID.ReadOnly = true;
            LocationID.Width = 0;
            tableStyle.GridColumnStyles.Add(LocationID);

            DataGridColumnStyle Name = new DataGridStringColumn();
            Name.MappingName = "Name";
            Name.HeaderText = "Name";
            Name.ReadOnly = true;
            Name.Width = 160;
            tableStyle.GridColumnStyles.Add(Name);

            // The old budget is shown read-only with Precision 15 and Scale 2, while NewBudget
            // uses Precision 12 and Scale 2.
            DataGridCurrencyColumn BudgetAmount = new DataGridCurrencyColumn();
            BudgetAmount.MappingName = "OldBudgetAmount";
            BudgetAmount.HeaderText = "OldBudget";
            BudgetAmount.ReadOnly = true;
            BudgetAmount.Width = 90;
            BudgetAmount.Precision = 15;
            BudgetAmount.Scale = 2;
            tableStyle.GridColumnStyles.Add(BudgetAmount);

            // The only column with ReadOnly false, so it is the one value users can change before
            // Save.
            DataGridCurrencyColumn NewBudget = new DataGridCurrencyColumn();
            NewBudget.MappingName = "NewBudget";
            NewBudget.HeaderText = "NewBudget";
            NewBudget.ReadOnly = false;
            NewBudget.Width = 90;
            NewBudget.Precision = 12;
            NewBudget.Scale = 2;
            tableStyle.GridColumnStyles.Add(NewBudget);

            this.grdReviewBudget.BuildDataSourceFromGridStyle(tableStyle);
            this.grdReviewBudget.TableStyles.Add(tableStyle);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The copy is both serialized as the report query input and handed to
                // GenerateReport.
                DataSet dsprint = new DataSet();
                dsprint = ds.Copy();
                objReportBase = new NordabexReportBaseForm(true);
                objReportBase.Text = "";
                // The same report ID drives the detail lookup, the document lookup and the data
                // query below.
                int intReportID = 240;
                DataTable dtReportDetail;
                int queryID = 0;
                dtReportDetail = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportListDetail(intReportID));

                // queryID stays 0 when the detail lookup returns no rows.
                if (dtReportDetail.Rows.Count != 0)
                {
                    queryID = (int)dtReportDetail.Rows[0]["ReportQueryID"];
                }
                CrystalDecisions.CrystalReports.Engine.ReportDocument reportDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                // The document is fetched for the current company.
                reportDoc = Utilities.GetReportDocument(intReportID, AccessManager.CompanyID, 0);


                DataSet dsReport = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportData(intReportID, AccessManager.CompanyID, dsprint.GetXml(), Utilities.ReportQueryID));

                // The report is produced only when both the data and the document come back
                // non-null; otherwise the click ends with no message.
                if (dsReport != null && reportDoc != null)
                {
                    objReportBase.GenerateReport(ControlEnumerations.ReportAction.DesignReport, dsReport, reportDoc, dsprint);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exe)
            {
                MessageBox.Show(this, CustomMessage.Get(exe, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is sent unless the user answers Yes.
                string strMessage = Globalization.GetMessage(ClientExceptionName.ConfirmDeleteAll);
                if (MessageBox.Show(strMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DataSet dsDelAll = new DataSet("Delete");
                    // The copy of ds carries every row currently loaded, so only rows matching the
                    // current filter are sent to DeleteBudgetBill.
                    dsDelAll = ds.Copy();
                    RemoteObjects.Invoke<IBilling>(i => i.DeleteBudgetBill(dsDelAll.GetXml()));
                    // Reloads from the server so the grid and buttons reflect what remains after
                    // the deletion.
                    this.PopulateGrid();
                    this.EnableButtons();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // On a conflicting update the grid is reloaded from the server and the form status
                // is reset, so no stale edits remain.
                if (ex.ErrorCode == (int)ClientExceptionName.ConflictingUpdates)
                {
                    this.PopulateGrid();
                    this.ResetFormStatus();
                }
            }
            catch (Exception exe)
            {
                MessageBox.Show(this, CustomMessage.Get(exe, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string strMessage = Globalization.GetMessage(ClientExceptionName.ConfirmDelete);

                if (MessageBox.Show(strMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
                {
                    // The table returned by the grid is added to a dataset named "Delete", and
                    // that dataset's XML is what DeleteBudgetBill receives.
                    DataTable dtbl = grdReviewBudget.EditRow();
                    DataSet dsDEL = new DataSet("Delete");
                    dsDEL.Tables.Add(dtbl);
                    RemoteObjects.Invoke<IBilling>(i => i.DeleteBudgetBill(dsDEL.GetXml()));
                    // Refresh the grid
                    this.PopulateGrid();
                    this.EnableButtons();
                    // After the reload, the form is notified of a state change if rows remain,
                    // otherwise its status is reset; the cast relies on PopulateGrid binding a
                    // DataTable.
                    if (this.grdReviewBudget.DataSource != null && ((DataTable)this.grdReviewBudget.DataSource).Rows.Count > 0)
                        NotifyStateChange();
                    else
                        ResetFormStatus();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (ex.ErrorCode == (int)ClientExceptionName.ConflictingUpdates)
                {
                    this.PopulateGrid();
                    this.ResetFormStatus();
                }
            }
            catch (Exception exe)
            {
                MessageBox.Show(this, CustomMessage.Get(exe, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// All four buttons are switched together and enabled only when "ReviewBudgets" exists with
        /// at least one row; for example, a reload returning 0 rows after Delete All disables them
        /// all.
        /// </summary>
        private void EnableButtons()
        {
            if (ds.Tables.Contains("ReviewBudgets") && ds.Tables["ReviewBudgets"].Rows.Count > 0)
            {
                btnDelete.Enabled = true;
                btnDeleteAll.Enabled = true;
                btnPrint.Enabled = true;
                btnSave.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
                btnDeleteAll.Enabled = false;
                btnPrint.Enabled = false;
                btnSave.Enabled = false;
            }
        }
        /// <summary>
        /// Save(): Handles saving the record
        /// </summary>
        /// <returns></returns>
        protected override bool Save()
        {
            // Returning true tells the base form that the save succeeded, and false that it
            // failed.
            try
            {
                DataSet dsReview = new DataSet();
                dsReview = ds.Copy();
                // Only the copy is renamed "ReviewBudget", so the XML sent to EditBudgetBill uses
                // that name while ds and the grid binding keep "ReviewBudgets".
                dsReview.Tables[0].TableName = "ReviewBudget";

                RemoteObjects.Invoke<IBilling>(objbudget => objbudget.EditBudgetBill(dsReview.GetXml()));

                // The grid is reloaded only when IsSaveClicked is set; otherwise the current rows
                // stay on screen.
                if (IsSaveClicked)
                {
                    this.PopulateGrid();
                }
                return true;
            }
            catch (FacadeException exe)
            {
                // The facade message is built with the form's eprValidate and the form itself; if
                // the error code is conflicting updates, the grid is reloaded before returning
                // false.
                MessageBox.Show(this, CustomMessage.Get(exe, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (exe.ErrorCode == (int)ClientExceptionName.ConflictingUpdates)
                {
                    this.PopulateGrid();
                    this.ResetFormStatus();
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// A refresh reloads from the server, dropping any unsaved edits in the grid.
        /// </summary>
        protected override void OnRefreshControl(Object sender)
        {
            PopulateGrid();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose, not during finalization; the
            // base class is called in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpReviewEdit = new NordabexGroupBox(this.components);
            this.grdReviewBudget = new NordabexDataGridBaseEx(this.components);
            this.ltgCalculatedBudget = new NordabexLblCurTxtGrp();
            this.ltgCurrentBalance = new NordabexLblCurTxtGrp();
            this.ltgBudgetBalance = new NordabexLblCurTxtGrp();
            this.ltgBudgetCharges = new NordabexLblCurTxtGrp();
            this.ltgActualCharges = new NordabexLblCurTxtGrp();
            this.btnSave = new NordabexButtonBase();
            this.btnDelete = new NordabexButtonBase();
            this.btnDeleteAll = new NordabexButtonBase();
            this.btnPrint = new NordabexButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpReviewEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdReviewBudget)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(498, 341);
            this.ocgOKCancel.TabIndex = 110;
            // 
            // grpReviewEdit
            // 
            this.grpReviewEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReviewEdit.Controls.Add(this.grdReviewBudget);
            this.grpReviewEdit.Controls.Add(this.ltgCalculatedBudget);
            this.grpReviewEdit.Controls.Add(this.ltgCurrentBalance);
            this.grpReviewEdit.Controls.Add(this.ltgBudgetBalance);
            this.grpReviewEdit.Controls.Add(this.ltgBudgetCharges);
            this.grpReviewEdit.Controls.Add(this.ltgActualCharges);
            this.grpReviewEdit.Location = new System.Drawing.Point(10, 10);
            this.grpReviewEdit.Name = "grpReviewEdit";
            this.grpReviewEdit.Size = new System.Drawing.Size(640, 322);
            this.grpReviewEdit.TabIndex = 60;
            this.grpReviewEdit.TabStop = false;
            this.grpReviewEdit.Tag = "grpReviewEdit";
            // 
            // grdReviewBudget
            // 
            this.grdReviewBudget.DataMember = "";
            this.grdReviewBudget.Location = new System.Drawing.Point(10, 70);
            this.grdReviewBudget.Name = "grdReviewBudget";
            this.grdReviewBudget.ParentElement = null;
            this.grdReviewBudget.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.SingleSelect;
            this.grdReviewBudget.Size = new System.Drawing.Size(619, 239);
            this.grdReviewBudget.TabIndex = 61;
            this.grdReviewBudget.Tag = "grdReviewBudget";
            // 
            // ltgCalculatedBudget
            // 
            this.ltgCalculatedBudget.LabelText = "Calculated budget:";
            this.ltgCalculatedBudget.Location = new System.Drawing.Point(529, 20);
            this.ltgCalculatedBudget.Name = "ltgCalculatedBudget";
            this.ltgCalculatedBudget.Precision = ((byte)(15));
            this.ltgCalculatedBudget.Scale = ((byte)(2));
            this.ltgCalculatedBudget.Size = new System.Drawing.Size(100, 36);
            this.ltgCalculatedBudget.TabIndex = 50;
            this.ltgCalculatedBudget.Tag = "ltgCalculatedBudget";
            this.ltgCalculatedBudget.TextBoxReadOnly = true;
            // 
            // ltgCurrentBalance
            // 
            this.ltgCurrentBalance.LabelText = "Current balance:";
            this.ltgCurrentBalance.Location = new System.Drawing.Point(400, 20);
            this.ltgCurrentBalance.Name = "ltgCurrentBalance";
            this.ltgCurrentBalance.Precision = ((byte)(15));
            this.ltgCurrentBalance.Scale = ((byte)(2));
            this.ltgCurrentBalance.Size = new System.Drawing.Size(100, 36);
            this.ltgCurrentBalance.TabIndex = 40;
            this.ltgCurrentBalance.Tag = "ltgCurrentBalance";
            this.ltgCurrentBalance.TextBoxReadOnly = true;
            // 
            // ltgBudgetBalance
            // 
            this.ltgBudgetBalance.LabelText = "Budget balance:";
            this.ltgBudgetBalance.Location = new System.Drawing.Point(266, 20);
            this.ltgBudgetBalance.Name = "ltgBudgetBalance";
            this.ltgBudgetBalance.Precision = ((byte)(15));
            this.ltgBudgetBalance.Scale = ((byte)(2));
            this.ltgBudgetBalance.Size = new System.Drawing.Size(100, 36);
            this.ltgBudgetBalance.TabIndex = 30;
            this.ltgBudgetBalance.Tag = "ltgBudgetBalance";
            this.ltgBudgetBalance.TextBoxReadOnly = true;
            // 
            // ltgBudgetCharges
            // 
            this.ltgBudgetCharges.LabelText = "Budget charges:";
            this.ltgBudgetCharges.Location = new System.Drawing.Point(138, 20);
            this.ltgBudgetCharges.Name = "ltgBudgetCharges";
            this.ltgBudgetCharges.Precision = ((byte)(15));
            this.ltgBudgetCharges.Scale = ((byte)(2));
            this.ltgBudgetCharges.Size = new System.Drawing.Size(100, 36);
            this.ltgBudgetCharges.TabIndex = 20;
            this.ltgBudgetCharges.Tag = "ltgBudgetCharges";
            this.ltgBudgetCharges.TextBoxReadOnly = true;
            // 
            // ltgActualCharges
            // 
            this.ltgActualCharges.LabelText = "Actual charges:";
            this.ltgActualCharges.Location = new System.Drawing.Point(10, 20);
            this.ltgActualCharges.Name = "ltgActualCharges";
            this.ltgActualCharges.Precision = ((byte)(15));
            this.ltgActualCharges.Scale = ((byte)(2));
            this.ltgActualCharges.Size = new System.Drawing.Size(100, 36);
            this.ltgActualCharges.TabIndex = 10;
            this.ltgActualCharges.Tag = "ltgActualCharges";
            this.ltgActualCharges.TextBoxReadOnly = true;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnSave.ForeColor = System.Drawing.Color.Yellow;
            this.btnSave.Location = new System.Drawing.Point(417, 342);
            this.btnSave.Name = "btnSave";
            this.btnSave.ParentElement = null;
            this.btnSave.SelectNextWhenDisabled = true;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 100;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnDelete.ForeColor = System.Drawing.Color.Yellow;
            this.btnDelete.Location = new System.Drawing.Point(257, 342);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ParentElement = null;
            this.btnDelete.SelectNextWhenDisabled = true;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 80;
            this.btnDelete.Tag = "btnDelete";
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnDeleteAll.ForeColor = System.Drawing.Color.Yellow;
            this.btnDeleteAll.Location = new System.Drawing.Point(338, 342);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.ParentElement = null;
            this.btnDeleteAll.SelectNextWhenDisabled = true;
            this.btnDeleteAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteAll.TabIndex = 90;
            this.btnDeleteAll.Tag = "btnDeleteAll";
            this.btnDeleteAll.Text = "Delete All";
            this.btnDeleteAll.UseVisualStyleBackColor = false;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnPrint.ForeColor = System.Drawing.Color.Yellow;
            this.btnPrint.Location = new System.Drawing.Point(10, 342);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ParentElement = null;
            this.btnPrint.SelectNextWhenDisabled = true;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 70;
            this.btnPrint.Tag = "btnPrint";
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // ReviewBudgetBilling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 372);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDeleteAll);
            this.Controls.Add(this.grpReviewEdit);
            this.Name = "ReviewBudgetBilling";
            this.SaveButton = this.btnSave;
            this.Tag = "ReviewBudgetBilling";
            this.Text = "Review/ Edit";
            this.Controls.SetChildIndex(this.grpReviewEdit, 0);
            this.Controls.SetChildIndex(this.btnDeleteAll, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.btnPrint, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpReviewEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdReviewBudget)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
