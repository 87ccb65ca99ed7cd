/*
 * A dialog that shows the caller's available SOC rows in a check-box grid and lets the user tick
 * rows, print the ticked ones, or process them. The caller supplies the data through AvailableSOC
 * before loading: table "dtbAvailableSOC" feeds the grid, and table "dtbAvailabelSOCTrans" holds
 * the transactions behind each row. Processing builds a new DataSet with one row per ticked entry,
 * each carrying an XML fragment of its matching transactions. It then writes that DataSet, as XML
 * with schema, into the parent ConvertSOCtoOC form's SOCXML property and closes with
 * DialogResult.OK. The grid style, Select All and Print use Tables[0], while binding and Process
 * use the named table, so the code relies on "dtbAvailableSOC" being the first table.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using NORDABEX.UMS.ExceptionManager;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Forms.Customer;

using NORDABEX.UMS.SDK.Common.Utils;


namespace NORDABEX.UMS.Client.Forms.Process
{
    /// <summary>
    /// btnClose, which InitializeComponent positions and reorders, comes from this base form and is
    /// not declared here.
    /// </summary>
    public class ProcessSOC : NordabexBaseSetupForm
    {
        #region Constructor
            public ProcessSOC()
            {
                InitializeComponent();

            }
        #endregion Constructor        

        #region Properties

            /// <summary>
            /// The setter stores the caller's DataSet reference without copying it, so the grid is
            /// bound to the caller's own DataTable and ticking a box changes the caller's
            /// "Selected" values.
            /// </summary>
            public DataSet AvailableSOC
            {
                get { return dsAvailableSOC; }
                set { dsAvailableSOC = value; }
            }

            /// <summary>
            /// Never read by this form except to hand it unchanged to the print dialog, so it may
            /// still be null when Print is clicked if the caller never set it.
            /// </summary>
            public DataSet LimitOptions
            {
                get { return dsLimitOptions; }
                set { dsLimitOptions = value; }
            }
        #endregion Properties

        #region Override Functions

            public override void NotifyStateChange()
            {

            }
        #endregion Override Functions

        #region Local Functions

            /// <summary>
            /// Builds the single table style for the grid. Only the leading check-box column is
            /// editable; every data column is marked read-only on its own.
            /// </summary>
            private void ApplyGridStyle()
            {
                    //Create new DataGridTableStyle:
                    DataGridTableStyle TableStyleOne = new DataGridTableStyle();
                    // Set the MappingName ((Required)
                    TableStyleOne.MappingName = this.dsAvailableSOC.Tables[0].TableName;
                    TableStyleOne.RowHeadersVisible = false;
                    // The table style must allow edits so the check-box column can be ticked,
                    // since the grid itself is switched to editable only in PreLoadData.
                    TableStyleOne.ReadOnly = false;

                    //Set up a checkbox in its own special way ( same as default column style )
                    DataGridCheckBoxColumn cbColumn = new DataGridCheckBoxColumn();
                    cbColumn.MappingName = "Selected";
                    cbColumn.HeaderText = "";
                    // With nulls disallowed the box toggles only between true and false, with no
                    // indeterminate third state, so the "Selected=1" filters see every row as
                    // either ticked or not.
                    cbColumn.AllowNull = false;
                    cbColumn.ReadOnly = false;
                    cbColumn.Width = 50;
                    TableStyleOne.GridColumnStyles.Add(cbColumn);


                    // Set up up grid data table style
                    DataGridColumnStyle AccountNo = new DataGridStringColumn();
                    AccountNo.MappingName = "AccountNo";
                    AccountNo.HeaderText = "";
                    AccountNo.ReadOnly = true;
                    AccountNo.Width = 95;
                    TableStyleOne.GridColumnStyles.Add(AccountNo);


                    DataGridColumnStyle LocationNo = new DataGridStringColumn();
                    LocationNo.MappingName = "LocationNo";
                    LocationNo.HeaderText = "";
                    LocationNo.ReadOnly = true;
                    LocationNo.Width = 100;
                    TableStyleOne.GridColumnStyles.Add(LocationNo);

                    DataGridColumnStyle CustomerName = new DataGridStringColumn();
                    CustomerName.MappingName = "CustomerName";
                    CustomerName.HeaderText = "";
                    CustomerName.ReadOnly = true;
                    CustomerName.Width = 100;
                    TableStyleOne.GridColumnStyles.Add(CustomerName);

                    DataGridColumnStyle TranDate = new DataGridDateTimeColumn();
                    TranDate.MappingName = "TranDate";
                    TranDate.HeaderText = "";
                    TranDate.ReadOnly = true;
                    TranDate.Width = 90;
                    TableStyleOne.GridColumnStyles.Add(TranDate);

                    DataGridColumnStyle OpenCreditAmount = new DataGridCurrencyColumn();
                    OpenCreditAmount.MappingName = "OpenCreditAmount";
                    OpenCreditAmount.HeaderText = "";
                    OpenCreditAmount.ReadOnly = true;
                    OpenCreditAmount.Width = 80;
                    TableStyleOne.GridColumnStyles.Add(OpenCreditAmount);

                    DataGridColumnStyle Reference = new DataGridStringColumn();
                    Reference.MappingName = "Reference";
                    Reference.HeaderText = "";
                    Reference.ReadOnly = true;
                    Reference.Width = 89;
                    TableStyleOne.GridColumnStyles.Add(Reference);

                    DataGridColumnStyle UnappliedAmount = new DataGridCurrencyColumn();
                    UnappliedAmount.MappingName = "UnappliedAmount";
                    UnappliedAmount.HeaderText = "";
                    UnappliedAmount.ReadOnly = true;
                    UnappliedAmount.Width = 60;
                    TableStyleOne.GridColumnStyles.Add(UnappliedAmount);

                    // Adding a second style with the same MappingName makes the DataGrid throw, so
                    // this method must run at most once per grid.
                    grdAvailableSOC.TableStyles.Add(TableStyleOne);
            }

            /// <summary>
            /// Binds the grid only when data was supplied; with a null AvailableSOC the grid is
            /// left empty and nothing throws.
            /// </summary>
            private void PopulateGrid()
            {
                if (AvailableSOC != null)
                {
                    // Guards against adding a duplicate table style, because PreLoadData has
                    // already called ApplyGridStyle before calling this method.
                    if (this.grdAvailableSOC.TableStyles.Count == 0)
                    {
                        ApplyGridStyle();
                    }

                    this.grdAvailableSOC.DataSource = this.AvailableSOC.Tables["dtbAvailableSOC"];
                    // Turning off AllowNew hides the grid's append row, so the user cannot create
                    // blank rows that would carry no IDs into Process.
                    this.AvailableSOC.Tables["dtbAvailableSOC"].DefaultView.AllowNew = false;
                }
            }


            /// <summary>
            /// Appends a row without clearing first, so each call adds another session row; unlike
            /// GetAltered, which clears its table first. It needs CreateTables to have run, or
            /// dtbSession is null.
            /// </summary>
            private void GetSession()
            {

                DataRow drSession = dtbSession.NewRow();

                drSession["SessionID"] = NORDABEXInit.SessionID;

                dtbSession.Rows.Add(drSession);
            }


            private void GetAltered()
            {
                dtbAltered.Clear();
                DataRow drAltered = dtbAltered.NewRow();
                drAltered["UserAltered"] = NORDABEXInit.UserIDNo;

                dtbAltered.Rows.Add(drAltered);
            }
            /// <summary>
            /// Writes the current value of intWillCreateGlEntries, which stays at its default of 1
            /// until btnProcess_Click recomputes it.
            /// </summary>
            private void GetGLEntry()
            {

                DataRow drGLEntry = dtbGLentry.NewRow();
                drGLEntry["CreateGlEntry"] = intWillCreateGlEntries;

                dtbGLentry.Rows.Add(drGLEntry);
            }
            /// <summary>
            /// Creates three one-column Int32 tables whose column names are the keys used by
            /// GetSession, GetAltered and GetGLEntry.
            /// </summary>
            private void CreateTables()
            {
                dtbSession = new DataTable("Session");
                dtbSession.Columns.Add("SessionID", typeof(Int32));

                dtbAltered = new DataTable("Altered");
                dtbAltered.Columns.Add("UserAltered", typeof(Int32));

                dtbGLentry = new DataTable("CreateGlEntry");
                dtbGLentry.Columns.Add("CreateGlEntry", typeof(Int32));

            }
        #endregion Local Functions
        #region Base form Events

        /// <summary>
        /// A FacadeException is shown but leaves the result true. Any other exception, including
        /// the null reference from ApplyGridStyle when AvailableSOC was never set, is shown and
        /// makes the result false.
        /// </summary>
        public override bool PreLoadData()
        {
            // The designer sets the grid to read-only; it is opened here so the check-box column
            // can be edited, while column styles keep the data columns locked.
            grdAvailableSOC.ReadOnly = false;
            bool blnValue = true;

            try
            {
                ApplyGridStyle();
                PopulateGrid();
            }
            catch (FacadeException ex)
            {
               MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnValue = false;
            }
            return blnValue;
        }

        public override void FormLoad()
        {
                CreateTables();
        }



        #endregion Base form Events


        #region Grid Event

            /// <summary>
            /// Ticks every row of the first table; an empty table skips the loop and the repaint.
            /// </summary>
            private void btnSelectAll_Click(object sender, EventArgs e)
            {
                if (dsAvailableSOC.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsAvailableSOC.Tables[0].Rows.Count; i++)
                    {
                        dsAvailableSOC.Tables[0].Rows[i]["Selected"] = true; 
                    }
                    // Repaints the grid so the new check states show immediately.
                    grdAvailableSOC.Refresh();
                }
            }

            private void btnDeselectAll_Click(object sender, EventArgs e)
            {
                // The count is read from the named table but the loop walks Tables[0], which holds
                // together only while "dtbAvailableSOC" is the first table.
                if (dsAvailableSOC.Tables["dtbAvailableSOC"].Rows.Count > 0)
                {
                    for (int i = 0; i < dsAvailableSOC.Tables[0].Rows.Count; i++)
                    {
                        dsAvailableSOC.Tables[0].Rows[i]["Selected"] = false;
                    }
                    grdAvailableSOC.Refresh();
                }
            }
            /// <summary>
            /// With no ticked rows, or if the user answers No to the confirmation, the handler
            /// returns and nothing is built or sent to the parent.
            /// </summary>
            private void btnProcess_Click(object sender, EventArgs e)
            {
                DataRow[] drSelected = dsAvailableSOC.Tables["dtbAvailableSOC"].Select("Selected=1");

                if (drSelected.Length == 0)
                {
                    string strMsg = CustomMessage.Get(Globalization.GetMessage(((int)Enumerations.ClientExceptionName.CusRadNoRadSelected).ToString()), new string[] { "process" });
                    MessageBox.Show(this, strMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.BilBilAreYouSureYouWishToCreateSOC), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                //sets whethere to create GL entries
                intWillCreateGlEntries = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired ? 1 : 0;

                // A fresh DataSet is built on each click, so an earlier attempt that was cancelled
                // leaves nothing behind.
                ds = new DataSet();

                DataTable table = new DataTable("AvailableSOC");
                DataColumn column;

                column = new DataColumn("SessionID", typeof(Int32));
                table.Columns.Add(column);

                column = new DataColumn("UserAltered", typeof(Int32));
                table.Columns.Add(column);

                column = new DataColumn("CreateGlEntry", typeof(Int32));
                table.Columns.Add(column);

                column = new DataColumn("CustomerID", typeof(Int32));
                table.Columns.Add(column);

                column = new DataColumn("LocationID", typeof(Int32));
                table.Columns.Add(column);

                column = new DataColumn("TranIDs", typeof(String));
                table.Columns.Add(column);

                column = new DataColumn("TranDate", typeof(DateTime));
                // Unspecified mode keeps the date as entered when serialized, without local
                // time-zone conversion.
                column.DateTimeMode = System.Data.DataSetDateTime.Unspecified;
                table.Columns.Add(column);

                column = new DataColumn("ErrorMsg", typeof(String));
                table.Columns.Add(column);

                column = new DataColumn("AccountNo", typeof(String));
                table.Columns.Add(column);

                column = new DataColumn("LocationNo", typeof(String));
                table.Columns.Add(column);

                column = new DataColumn("CustomerName", typeof(String));
                table.Columns.Add(column);

                column = new DataColumn("OpenCreditAmount", typeof(decimal));
                table.Columns.Add(column);

                column = new DataColumn("UnappliedAmount", typeof(decimal));
                table.Columns.Add(column);

                column = new DataColumn("Reference", typeof(String));
                table.Columns.Add(column);

                column = new DataColumn("Service", typeof(String));
                table.Columns.Add(column);

                column = new DataColumn("Company", typeof(String));
                table.Columns.Add(column);

                column = new DataColumn("CompanyID", typeof(Int32));
                table.Columns.Add(column);


                DataRow row;
                String strTranIDs = "";

                foreach (DataRow dr in drSelected)
                {
                    // Reset for each ticked row, so every output row's TranIDs contains only that
                    // row's own transactions wrapped in one AvailableSOC element.
                    strTranIDs = "<AvailableSOC>"; 
                    row = table.NewRow();
                    row["SessionID"] = NORDABEXInit.SessionID;
                    row["UserAltered"] = NORDABEXInit.UserIDNo;
                    row["CreateGlEntry"] = intWillCreateGlEntries;
                    row["CustomerID"] = Convert.ToInt32(dr["CustomerID"]);
                    row["LocationID"] = Convert.ToInt32(dr["LocationID"]);
                    row["TranDate"] = Convert.ToDateTime(dr["TranDate"]);
                    row["ErrorMsg"] = "";
                    row["AccountNo"] = Convert.ToString(dr["AccountNo"]);
                    row["LocationNo"] = Convert.ToString(dr["LocationNo"]);
                    row["CustomerName"] = Convert.ToString(dr["CustomerName"]);
                    row["OpenCreditAmount"] = Convert.ToDecimal(dr["OpenCreditAmount"]);
                    row["UnappliedAmount"] = Convert.ToDecimal(dr["UnappliedAmount"]);
                    row["Reference"] = Convert.ToString(dr["Reference"]);
                    row["Service"] = Convert.ToString(dr["Service"]);
                    row["Company"] = Convert.ToString(dr["Company"]);
                    // CompanyID comes from the session rather than from the grid row, while
                    // Company text is copied from the row.
                    row["CompanyID"] = NORDABEXInit.CompanyID;

                    // Transactions are matched on CustomerID, LocationID and TranDate, with the
                    // date quoted in its ToString form. For example, CustomerID 12 and LocationID
                    // 3 give "CustomerID = 12 AND LocationID = 3 AND TranDate = '<date text>'".
                    foreach (DataRow tran in dsAvailableSOC.Tables["dtbAvailabelSOCTrans"].Select("CustomerID = " + dr["CustomerID"].ToString() + " AND LocationID = " + dr["LocationID"].ToString() + " AND TranDate = '" + dr["TranDate"].ToString() + "'"))
                    {
                        // Each matching transaction adds one SOCTranID block with its trimmed
                        // TranID and UnappliedAmount text. A DBNull Version_No yields an empty
                        // element, since DBNull converts to an empty string. Two matches therefore
                        // give two blocks between the opening and closing AvailableSOC tags.
                        strTranIDs = strTranIDs + @"
                        <SOCTranID>
                            <TranID>" + tran["TranID"].ToString().Trim() + @"</TranID>
                            <Amount>" + tran["UnappliedAmount"].ToString().Trim() + @"</Amount>
                            <Version_No>" + tran["Version_No"]?.ToString() + @"</Version_No>
                        </SOCTranID>
                        ";
                    }
                    strTranIDs = strTranIDs + "</AvailableSOC>";
                    row["TranIDs"] = strTranIDs;

                    table.Rows.Add(row);

                    // Commits the rows as Unchanged before the table is serialized.
                    table.AcceptChanges();
                }
                // The parent must be a ConvertSOCtoOC, or the cast that follows throws before the
                // form closes.
                ds.Tables.Add(table);

                ((ConvertSOCtoOC)this.FormParent).SOCXML = NORDABEX.UMS.SDK.Common.Utils.SharedUtilities.GetXmlWithSchema(ds);

                //return back to calling screen (ConvertSOC) with closing
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

            /// <summary>
            /// Prints only the ticked rows by copying them into a separate table, so the report
            /// never sees unticked rows and the caller's data is not touched.
            /// </summary>
            private void btnPrint_Click(object sender, EventArgs e)
            {
                DataSet PrintSOC = new DataSet();

                // Determine whether any row is selected. If none is selected, show a message and exit from this event handler.
                DataRow[] drSelected = this.AvailableSOC.Tables[0].Select("Selected = 1");
                if (drSelected.Length == 0)
                {
                    string strMsg = CustomMessage.Get(Globalization.GetMessage(((int)Enumerations.ClientExceptionName.CusRadNoRadSelected).ToString()), new string[] { "print" });
                    MessageBox.Show(this, strMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Clone copies only the schema, giving an empty table with the same columns into
                // which the ticked rows are imported.
                DataTable dtbSelectedAvailabelSOC = this.AvailableSOC.Tables[0].Clone();

                foreach (DataRow dr in drSelected)
                {
                    dtbSelectedAvailabelSOC.ImportRow(dr);
                }

                PrintSOC.Tables.Add(dtbSelectedAvailabelSOC.Copy());

                // The using block disposes the print dialog once its modal ShowDialog returns.
                using (UMSDashboardPrintReport dlgSearch = new UMSDashboardPrintReport())
                {
                    dlgSearch.TypeOfPrint = NORDABEX.UMS.Client.Utils.Enumerations.ControlPanelPrintType.AvailableSOC;
                    dlgSearch.CurrentReportID = 138;
                    dlgSearch.ReportQueryID = 0;
                    dlgSearch.LimitOptions = LimitOptions;
                    dlgSearch.ReportData = PrintSOC;
                    dlgSearch.ShowDialog(this);
                }
            }
        #endregion Grid Event
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true; the base form then
			// releases its own resources in either case.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

			#region Windows Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
			   this.components = new System.ComponentModel.Container();
				  this.grpGeneralInformation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
				  this.grdAvailableSOC = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
				  this.grpSelectService = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
				  this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
				  this.btnDeselectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
				  this.btnPrint = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
				  this.btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
				  ((System.ComponentModel.ISupportInitialize)(this.grdAvailableSOC)).BeginInit();
				  this.grpSelectService.SuspendLayout();
				  this.SuspendLayout();
				  // 
				  // btnClose
				  // 
				  this.btnClose.BackColor = System.Drawing.Color.Blue;
				  this.btnClose.Location = new System.Drawing.Point(627, 341);
				  // 
				  // grpGeneralInformation
				  // 
				  this.grpGeneralInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
				  this.grpGeneralInformation.Location = new System.Drawing.Point(0, 0);
				  this.grpGeneralInformation.Name = "grpGeneralInformation";
				  this.grpGeneralInformation.Size = new System.Drawing.Size(200, 100);
				  this.grpGeneralInformation.TabIndex = 0;
				  this.grpGeneralInformation.TabStop = false;
				  // 
				  // grdAvailableSOC
				  // 
				  this.grdAvailableSOC.CaptionVisible = false;
				  this.grdAvailableSOC.DataMember = "";
				  this.grdAvailableSOC.EnableMultipleSelection = true;
				  this.grdAvailableSOC.HeaderForeColor = System.Drawing.SystemColors.ControlText;
				  this.grdAvailableSOC.HeaderKey = null;
				  this.grdAvailableSOC.IsColumnResized = false;
				  this.grdAvailableSOC.Location = new System.Drawing.Point(10, 53);
				  this.grdAvailableSOC.Name = "grdAvailableSOC";
				  this.grdAvailableSOC.Position = -1;
				  this.grdAvailableSOC.PrimaryKey = null;
				  this.grdAvailableSOC.ReadOnly = true;
				  this.grdAvailableSOC.RowHeadersVisible = false;
				  this.grdAvailableSOC.Size = new System.Drawing.Size(672, 215);
				  this.grdAvailableSOC.TabIndex = 5;
				  this.grdAvailableSOC.Tag = "grdAvailableSOC";
				  this.grdAvailableSOC.WillNotifyStateChange = true;
				  this.grdAvailableSOC.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Individual;
				  // 
				  // grpSelectService
				  // 
				  this.grpSelectService.Controls.Add(this.btnSelectAll);
				  this.grpSelectService.Controls.Add(this.btnDeselectAll);
				  this.grpSelectService.Controls.Add(this.btnPrint);
				  this.grpSelectService.Controls.Add(this.btnProcess);
				  this.grpSelectService.Controls.Add(this.grdAvailableSOC);
				  this.grpSelectService.FlatStyle = System.Windows.Forms.FlatStyle.System;
				  this.grpSelectService.Location = new System.Drawing.Point(10, 20);
				  this.grpSelectService.Name = "grpSelectService";
				  this.grpSelectService.Size = new System.Drawing.Size(692, 311);
				  this.grpSelectService.TabIndex = 2;
				  this.grpSelectService.TabStop = false;
				  this.grpSelectService.Tag = "grpServiceDetails";
				  this.grpSelectService.Text = "Service Details";
				  // 
				  // btnSelectAll
				  // 
				  this.btnSelectAll.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Invalid;
				  this.btnSelectAll.DialogResult = System.Windows.Forms.DialogResult.None;
				  this.btnSelectAll.Image = null;
				  this.btnSelectAll.Location = new System.Drawing.Point(10, 20);
				  this.btnSelectAll.Name = "btnSelectAll";
				  this.btnSelectAll.SelectNextWhenDisabled = true;
				  this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
				  this.btnSelectAll.TabIndex = 3;
				  this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
				  // 
				  // btnDeselectAll
				  // 
				  this.btnDeselectAll.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Invalid;
				  this.btnDeselectAll.DialogResult = System.Windows.Forms.DialogResult.None;
				  this.btnDeselectAll.Image = null;
				  this.btnDeselectAll.Location = new System.Drawing.Point(90, 20);
				  this.btnDeselectAll.Name = "btnDeselectAll";
				  this.btnDeselectAll.SelectNextWhenDisabled = true;
				  this.btnDeselectAll.Size = new System.Drawing.Size(75, 23);
				  this.btnDeselectAll.TabIndex = 4;
				  this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
				  // 
				  // btnPrint
				  // 
				  this.btnPrint.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Invalid;
				  this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
				  this.btnPrint.Image = null;
				  this.btnPrint.Location = new System.Drawing.Point(527, 278);
				  this.btnPrint.Name = "btnPrint";
				  this.btnPrint.SelectNextWhenDisabled = true;
				  this.btnPrint.Size = new System.Drawing.Size(75, 23);
				  this.btnPrint.TabIndex = 6;
				  this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
				  // 
				  // btnProcess
				  // 
				  this.btnProcess.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Invalid;
				  this.btnProcess.DialogResult = System.Windows.Forms.DialogResult.None;
				  this.btnProcess.Image = null;
				  this.btnProcess.Location = new System.Drawing.Point(607, 278);
				  this.btnProcess.Name = "btnProcess";
				  this.btnProcess.Tag = "btnProcessHotKeyChanged";
				  this.btnProcess.SelectNextWhenDisabled = true;
				  this.btnProcess.Size = new System.Drawing.Size(75, 23);
				  this.btnProcess.TabIndex = 7;
				  this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
				  // 
				  // ProcessSOC
				  // 
				  this.ClientSize = new System.Drawing.Size(714, 375);
				  this.Controls.Add(this.grpSelectService);
				  this.Name = "ProcessSOC";
				  this.Controls.SetChildIndex(this.btnClose, 0);
				  this.Controls.SetChildIndex(this.grpSelectService, 0);
				  ((System.ComponentModel.ISupportInitialize)(this.grdAvailableSOC)).EndInit();
				  this.grpSelectService.ResumeLayout(false);
				  this.ResumeLayout(false);

			this.btnClose.TabIndex = 8;

			}
			#endregion
		
		#region Variables
			private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdAvailableSOC;
			private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpGeneralInformation;

			private System.ComponentModel.IContainer components;

            /// <summary>
            /// Backing field for AvailableSOC, shared by the grid binding, the style, and every
            /// button handler.
            /// </summary>
            private DataSet dsAvailableSOC;
            /// <summary>
            /// The helper tables below exist only after FormLoad has called CreateTables.
            /// </summary>
            private DataTable dtbAltered;
            private DataTable dtbSession;
            private DataTable dtbGLentry;
            /// <summary>
            /// Rebuilt on each Process click and holds the single "AvailableSOC" table that is
            /// serialized for the parent.
            /// </summary>
            private DataSet ds;
            /// <summary>
            /// Recomputed from the accounting interface on every Process click before any row reads
            /// it.
            /// </summary>
            private int intWillCreateGlEntries = 1;     // '1:create gl entries | 0:not create gl entries
            private DataSet dsLimitOptions;

            private NordabexGroupBox grpSelectService;
            private NordabexButtonBase btnProcess;
            private NordabexButtonBase btnPrint;
            private NordabexButtonBase btnDeselectAll;
            private NordabexButtonBase btnSelectAll;
        
        #endregion


}}
