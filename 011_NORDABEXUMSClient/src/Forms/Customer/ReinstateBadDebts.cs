/*
 * Shows a customer's written-off bad debts in a grid, lets the user tick the ones to reinstate,
 * and sends the reinstatement to the server. The caller sets CustomerID, LocationID and
 * BaddebtDetails before the form loads. PreLoadData decrypts identity columns through Addcolumns,
 * picks an SSN or business-tax-number grid layout from the first row, and binds a copy of the
 * first table through PopulateGrid. IsValidData requires at least one ticked row and no ticked
 * write-off date later than the transaction date. Save gathers the matching rows of the second
 * table under a one-row master table, submits them as XML, then refetches and rebinds the grid.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    /// <summary>
    /// Summary description for ReinstateBadDebts.
    /// </summary>
    public class ReinstateBadDebts : FWK.UI.NordabexForms.NordabexBaseEditForm
	{
        /// <summary>
        /// Current customer; Save writes it to the master row's CustomerID and to each detail row's
        /// CurCustomerID and TransIdentifier, and the refetch after saving is keyed on it.
        /// </summary>
        private int intCustomerID = 0;
        /// <summary>
        /// Current location; used only as CurLocationID on each saved detail row.
        /// </summary>
        private int intLocationID = 0;
        /// <summary>
        /// Table 0 holds the bad debt rows shown in the grid and table 1 the reinstate detail rows;
        /// PopulateGrid reads both indexes, so at least two tables are expected.
        /// </summary>
        private DataSet dsBaddebtDetails = new DataSet();
        /// <summary>
        /// Copy of table 1 made by PopulateGrid; Save filters it by the ticked grid rows to build
        /// the detail table it submits.
        /// </summary>
        private DataTable dtbReinstate = new DataTable();

		private System.ComponentModel.IContainer components;
		private FWK.UI.GroupBox.NordabexGroupBox grpBadDebts;
		private FWK.UI.DataGrid.NordabexDataGridBaseEx grdBadDebts;
		private FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
		private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpWriteOffDate;
		private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTranDate;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ReinstateBadDebts()
        {
            InitializeComponent();
        }
        #region "Properties"
        /// <summary>
        /// If to update or create a new Customer, pass the Customerid
        /// </summary>
        public Int32 CustomerID
        {
            get
            {
                return intCustomerID;
            }
            set
            {
                intCustomerID = value;
            }
        }
        /// <summary>
        /// If to update or create a new Customer, pass the LocationId.
        /// </summary>
        public Int32 LocationID
        {
            get
            {
                return intLocationID;
            }
            set
            {
                intLocationID = value;
            }
        }
        /// <summary>
        /// Dataset containing BadDebt Details
        /// </summary>
        public DataSet BaddebtDetails
        {
            get
            {
                return dsBaddebtDetails;
            }
            set
            {
                dsBaddebtDetails = value;
            }
        }
        #endregion
        #region "Override Methods"
        /// <summary>
        /// Loads the default data during form start up.
        /// </summary>
        /// <returns>true, if data loaded, otherwise false.</returns>
        public override bool PreLoadData()
        {
            // The write-off date is display only; it follows the current grid row through
            // cmgr_PositionChanged.
            ldpWriteOffDate.EnableControl(false);
            ldpTranDate.DatePickerValue = DateTime.Now;
            // The designer makes the grid read-only, so it is opened here so that the Selected
            // check boxes can be ticked; the style methods keep every other column read-only.
            grdBadDebts.ReadOnly = false;
            // Must run before the styles and PopulateGrid, because the SSN, tax number and licence
            // columns the styles map to are created and filled here.
            Addcolumns();
            if ((BaddebtDetails != null) && (BaddebtDetails.Tables.Count > 0) &&
                (BaddebtDetails.Tables[0].Rows.Count > 0))
            {
                // Only the first row decides the layout: CustomerTypeID 1 gets the SSN layout,
                // otherwise a non-empty BusinessTaxNo gets the tax number layout, and if neither
                // holds no table style is added and the grid falls back to its default columns.
                if (Convert.ToInt32(BaddebtDetails.Tables[0].Rows[0]["CustomerTypeID"]) == 1)
                {
                    // SSN Value.
                    ApplyGridSSNStyles();
                }
                else if ((BaddebtDetails.Tables[0].Rows[0]["BusinessTaxNo"] != DBNull.Value) && 
                    (((byte[])BaddebtDetails.Tables[0].Rows[0]["BusinessTaxNo"]).Length != 0))
                {
                    // Business TaxNo.
                    ApplyGridBTNStyles();
                }
            }
            // Runs even when the guard above failed, so BaddebtDetails must still hold a second
            // table or PopulateGrid throws.
            PopulateGrid(BaddebtDetails);
            // Position is -1 when the grid has no current row, so the write-off date is only taken
            // from a row that exists.
            if (grdBadDebts.DataSource != null && grdBadDebts.Position != -1 && 
                ((DataTable)grdBadDebts.DataSource).Rows.Count > 0)
            {
                ldpWriteOffDate.DatePickerValue =
                    Convert.ToDateTime(((DataTable)grdBadDebts.DataSource).Rows[grdBadDebts.Position]["WriteOffDate"]);
            }
            return true;
        }
        /// <summary>
        /// Populate the Grid based on dataset passed.
        /// </summary>
        /// <param name="ds">Dataset</param>
        private void PopulateGrid(DataSet ds)
        {
            DataTable baddebtTable = new DataTable();
            // The copies mean grid edits, such as ticking Selected, land in baddebtTable and not
            // in the caller's DataSet.
            dtbReinstate = ds.Tables[1].Copy();
            // This name becomes the element name of the detail rows in the XML that Save submits.
            dtbReinstate.TableName = "Reinstates";
            baddebtTable = ds.Tables[0].Copy();
            // Must match the MappingName of the table styles, or the grid ignores them;
            // PopulateGrid is called again after Save and the same name keeps the styles in force.
            baddebtTable.TableName = "BadDebtsDisp";
            // Stops the grid from showing an empty row for adding new records.
            baddebtTable.DefaultView.AllowNew = false;
            grdBadDebts.DataSource = baddebtTable;
        }
        #region "Grid Styles"
        /// <summary>
        /// Applies the grid styles when ssn is value of customer type column.
        /// </summary>
        private void ApplyGridSSNStyles()
        {
            // Only Selected is editable. The widths add up to 575 (65+85+100+50+105+45+70+55),
            // just inside the 580-wide grid.
            DataGridTableStyle dgStyleBadDebts = new DataGridTableStyle();
            dgStyleBadDebts.RowHeadersVisible = false;
            dgStyleBadDebts.MappingName = "BadDebtsDisp";

            // The check column
            DataGridColumnStyle chkColumn = new FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            // Save filters on Selected = 1 and IsValidData on Selected equal to true, so this
            // column must hold booleans.
            chkColumn.MappingName = "Selected";
            chkColumn.Width = 65;
            chkColumn.ReadOnly = false;
            dgStyleBadDebts.GridColumnStyles.Add(chkColumn);

            //PrevAccountNo
            DataGridColumnStyle txtColumn1 = new DataGridStringColumn();
            txtColumn1.MappingName = "PrevAccountNo";
            txtColumn1.Width = 85;
            txtColumn1.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(txtColumn1);

            //PrevLocationNo
            DataGridColumnStyle txtColumnln1 = new DataGridStringColumn();
            txtColumnln1.MappingName = "PrevLocationNo";
            txtColumnln1.Width = 100;
            txtColumnln1.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(txtColumnln1);

            //PersonSSNString
            DataGridColumnStyle txtColumnps = new DataGridStringColumn();
            // Filled with the decrypted PersonSSN by Addcolumns; it stays empty when the source
            // value is null or zero length.
            txtColumnps.MappingName = "PersonSSNString";
            txtColumnps.Width = 50;
            txtColumnps.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(txtColumnps);

            //PersonDLNoString
            DataGridColumnStyle txtColumndlp = new DataGridStringColumn();
            txtColumndlp.MappingName = "PersonDLNoString";
            txtColumndlp.Width = 105;
            txtColumndlp.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(txtColumndlp);

            //utilitystatus
            DataGridColumnStyle txtColumn2 = new DataGridStringColumn();
            txtColumn2.MappingName = "UtilityStatus";
            txtColumn2.Width = 45;
            txtColumn2.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(txtColumn2);

            DataGridCurrencyColumn numColumn3 = new DataGridCurrencyColumn();
            numColumn3.MappingName = "BadDebtAmount";
            // Precision 15 with scale 2 shows amounts with two decimal places.
            numColumn3.Precision = 15;
            numColumn3.Scale = 2;
            numColumn3.Width = 70;
            numColumn3.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(numColumn3);

            DataGridCurrencyColumn numColumn4 = new DataGridCurrencyColumn();
            numColumn4.MappingName = "CurrentBalance";
            numColumn4.Precision = 15;
            numColumn4.Scale = 2;
            numColumn4.Width = 55;
            numColumn4.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(numColumn4);

            grdBadDebts.TableStyles.Add(dgStyleBadDebts);
        }
        /// <summary>
        /// Applies the grid styles when BTN is the value of customer type column.
        /// </summary>
        private void ApplyGridBTNStyles()
        {
            // Same layout as the SSN style but shows BusinessTaxNoString instead of the SSN and
            // licence columns; widths add up to 575 (75+100+100+70+60+90+80), also inside the
            // 580-wide grid.
            DataGridTableStyle dgStyleBadDebts = new DataGridTableStyle();
            dgStyleBadDebts.RowHeadersVisible = false;
            dgStyleBadDebts.MappingName = "BadDebtsDisp";

            // The check column
            DataGridColumnStyle chkColumn = new FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            chkColumn.MappingName = "Selected";
            chkColumn.Width = 75;
            chkColumn.ReadOnly = false;
            dgStyleBadDebts.GridColumnStyles.Add(chkColumn);

            //PrevAccountno
            DataGridColumnStyle txtColumn1 = new DataGridStringColumn();
            txtColumn1.MappingName = "PrevAccountNo";
            txtColumn1.Width = 100;
            txtColumn1.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(txtColumn1);

            //PrevLocationno
            DataGridColumnStyle txtColumnln1 = new DataGridStringColumn();
            txtColumnln1.MappingName = "PrevLocationNo";
            txtColumnln1.Width = 100;
            txtColumnln1.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(txtColumnln1);

            //BusinessTaxNoString
            DataGridColumnStyle txtColumn1n = new DataGridStringColumn();
            // Filled with the decrypted BusinessTaxNo by Addcolumns.
            txtColumn1n.MappingName = "BusinessTaxNoString";
            txtColumn1n.Width = 70;
            txtColumn1n.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(txtColumn1n);

            //utilitystatus
            DataGridColumnStyle txtColumn2 = new DataGridStringColumn();
            txtColumn2.MappingName = "UtilityStatus";
            txtColumn2.Width = 60;
            txtColumn2.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(txtColumn2);

            DataGridCurrencyColumn numColumn3 = new DataGridCurrencyColumn();
            numColumn3.MappingName = "BadDebtAmount";
            numColumn3.Precision = 15;
            numColumn3.Scale = 2;
            numColumn3.Width = 90;
            numColumn3.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(numColumn3);

            DataGridCurrencyColumn numColumn4 = new DataGridCurrencyColumn();
            numColumn4.MappingName = "CurrentBalance";
            numColumn4.Precision = 15;
            numColumn4.Scale = 2;
            numColumn4.Width = 80;
            numColumn4.ReadOnly = true;
            dgStyleBadDebts.GridColumnStyles.Add(numColumn4);

            grdBadDebts.TableStyles.Add(dgStyleBadDebts);
        } 
        #endregion

        /// <summary>
        /// Fired by the grid's SelectedRowChange; it looks up the CurrencyManager that the binding
        /// context keeps for the grid's table and attaches cmgr_PositionChanged so that moving
        /// between rows updates the write-off date.
        /// </summary>
        private void grdBadDebts_SelectedRowChange()
        {
            CurrencyManager cmgr = (CurrencyManager)this.grdBadDebts.BindingContext[grdBadDebts.DataSource];
            cmgr.PositionChanged += new EventHandler(cmgr_PositionChanged);

        }

        private void cmgr_PositionChanged(object sender, EventArgs e)
        {
            CurrencyManager cmgr = (CurrencyManager)sender;

            // Position is -1 when the list has no rows, and Current cannot be read then.
            if (cmgr.Position != -1)
            {
                // Current is a DataRowView over the grid's copy of table 0, which holds
                // WriteOffDate.
                DataRowView drv = (DataRowView)cmgr.Current;

                this.ldpWriteOffDate.DatePickerValue =
                        Convert.ToDateTime(drv["WriteOffDate"]);
            }
        }
        /// <summary>
        /// Add columns for all the tables which would be used to satisfy the objects.
        /// </summary>
        private void Addcolumns()
        {
            // Every table gets the UserAltered and Mode columns, while only table 0 gets the plain
            // text identity columns below.
            for (int i = 0; i <= (BaddebtDetails.Tables.Count - 1); i++)
            {
                BaddebtDetails.Tables[i].Columns.TryAdd("UserAltered", null);
                BaddebtDetails.Tables[i].Columns.TryAdd("UserAltered", null);
                BaddebtDetails.Tables[i].Columns.TryAdd("Mode", null);
            }
            //Add various data columns required
            if (BaddebtDetails.Tables.Count > 0)
            {
                // Add some User fields
                Nordabex.Ums.Security.Cryptography.TripleDesCryptography tdec = new Nordabex.Ums.Security.Cryptography.TripleDesCryptography();

                // These columns receive the decrypted text of PersonSSN, BusinessTaxNo and
                // PersonDLNo; the grid styles show them instead of the raw byte arrays.
                BaddebtDetails.Tables[0].Columns.TryAdd("PersonSSNString", null);
                BaddebtDetails.Tables[0].Columns.TryAdd("BusinessTaxNoString", null);
                BaddebtDetails.Tables[0].Columns.TryAdd("PersonDLNoString", null);

                for (int iLoopDetails = 0;
                     (iLoopDetails <
                              BaddebtDetails.Tables[0].Rows.Count);
                     iLoopDetails++)
                {
                    // A source column that is absent leaves its text column as it was; one that is
                    // present gets either the decrypted text or an empty string for each row.
                    if (BaddebtDetails.Tables[0].Columns.Contains("PersonSSN"))
                    {
                            if (BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonSSN"] != DBNull.Value)
                            {
                                // A zero-length byte array is treated the same as a null and gives
                                // an empty string instead of being passed to Decrypt.
                                if (((Byte[])BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonSSN"]).Length != 0)
                                    BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonSSNString"] =
                                                tdec.Decrypt((Byte[])BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonSSN"]);
                                else
                                    BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonSSNString"] = String.Empty;
                            }
                            else
                                BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonSSNString"] = String.Empty;
                    }

                    if (BaddebtDetails.Tables[0].Columns.Contains("BusinessTaxNo"))
                    {
                        if (BaddebtDetails.Tables[0].Rows[iLoopDetails]["BusinessTaxNo"] != DBNull.Value)
                            {
                                if (((Byte[])BaddebtDetails.Tables[0].Rows[iLoopDetails]["BusinessTaxNo"]).Length != 0)
                                    BaddebtDetails.Tables[0].Rows[iLoopDetails]["BusinessTaxNoString"] =
                                                tdec.Decrypt((Byte[])BaddebtDetails.Tables[0].Rows[iLoopDetails]["BusinessTaxNo"]);
                                else
                                    BaddebtDetails.Tables[0].Rows[iLoopDetails]["BusinessTaxNoString"] = String.Empty;
                            }
                            else
                                BaddebtDetails.Tables[0].Rows[iLoopDetails]["BusinessTaxNoString"] = String.Empty;
                    }

                    if (BaddebtDetails.Tables[0].Columns.Contains("PersonDLNo"))
                    {
                        // For DBNull, ToString gives an empty string, so the first test sends
                        // nulls to the else branch; a byte array gives a non-empty type name and
                        // passes.
                        if (BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonDLNo"].ToString() != String.Empty &&
                            BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonDLNo"] != DBNull.Value)
                        {
                            if (((Byte[])BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonDLNo"]).Length != 0)
                                BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonDLNoString"] =
                                            tdec.Decrypt((Byte[])BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonDLNo"]);
                            else
                                BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonDLNoString"] = String.Empty;
                        }
                        else
                            BaddebtDetails.Tables[0].Rows[iLoopDetails]["PersonDLNoString"] = String.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the master table for inserting the Header
        /// </summary>
        private DataTable CreateMasterTable()
        {
            // Builds the single header row of the submission; TranMasterID, SessionID and
            // Version_No are left unset.
            DataTable tbl = new DataTable();
            tbl.Columns.TryAdd("Mode", null);
            tbl.Columns.TryAdd("TranMasterID", null);
            tbl.Columns.TryAdd("CustomerID", null);
            tbl.Columns.TryAdd("TranDate", typeof(DateTime));
            tbl.Columns.TryAdd("SessionID", null);
            tbl.Columns.TryAdd("UserAltered", null);
            tbl.Columns.TryAdd("DateAltered", typeof(DateTime));
            tbl.Columns.TryAdd("Version_No", typeof(Byte[]));

            tbl.Rows.Add(tbl.NewRow());
            // Mode comes from the base form's FormMode, while each detail row gets a fixed Mode of
            // 1 in Save.
            tbl.Rows[0]["Mode"] = this.FormMode;
            tbl.Rows[0]["CustomerID"] = this.intCustomerID;
            // The transaction date the user picked; IsValidData has already checked that no ticked
            // write-off date is later than it.
            tbl.Rows[0]["TranDate"] = this.ldpTranDate.DatePickerValue;
            tbl.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
            tbl.Rows[0]["DateAltered"] = DateTime.Now;
            return tbl;
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <returns>true if data saved, otherwise false.</returns>
        protected override bool Save()
        {
            try
            {
                int iCustomerId = 0;
                int iTranMasterId = 0;
                List<Int32> ids = new List<Int32>();

                //Select Only the records that are checked
                DataRow[] rows = ((DataTable)grdBadDebts.DataSource).Select("Selected = 1");
                // Clone gives tbl the Reinstates schema without its rows, so ImportRow below can
                // copy rows with matching columns.
                DataTable tbl = dtbReinstate.Clone();
                tbl.Clear();

                foreach (DataRow row in rows)
                {
                    iCustomerId = Convert.ToInt32(row["PrevCustomerID"]);
                    iTranMasterId = Convert.ToInt32(row["TranMasterID"]);

                    // Each TranMasterID is collected once. For example, two ticked rows with
                    // TranMasterID 7 import the matching Reinstates rows once; the guard is keyed
                    // on TranMasterID alone, so a later ticked row with the same TranMasterID adds
                    // nothing even if its PrevCustomerID differs.
                    if (!ids.Contains(iTranMasterId))
                    {
                        // Matches the ticked row in dtbReinstate by both PrevCustomerID and
                        // TranMasterID; the values are written as bare numbers into the filter
                        // expression.
                        foreach (DataRow r in dtbReinstate.Select(String.Format("{0} = {1} AND {2} = {3}",
                                                                                "PrevCustomerID", iCustomerId,
                                                                                "TranMasterID", iTranMasterId)))
                        {
                            // Set on the source row before ImportRow, so both dtbReinstate and the
                            // imported copy carry the current user.
                            r["UserAltered"] = NORDABEXInit.UserIDNo;
                            tbl.ImportRow(r);
                        }
                        ids.Add(iTranMasterId);
                    }
                }

                // These columns are not part of the Reinstates schema and are added only to the
                // outgoing table.
                tbl.Columns.TryAdd("CurCustomerID", typeof(int));
                tbl.Columns.TryAdd("CurLocationID", typeof(int));
                tbl.Columns.TryAdd("UserCreated", typeof(int));
                tbl.Columns.TryAdd("DateCreated", typeof(DateTime));
                tbl.Columns.TryAdd("TransIdentifier", typeof(int));
                tbl.Columns.TryAdd("TranTypeID", typeof(int));
                // Every imported row is tied to the current customer and location and gets the
                // same creator, timestamp, TranTypeID 22 and Mode 1.
                for (int i = 0; i <= (tbl.Rows.Count - 1); i++)
                {
                    tbl.Rows[i]["CurCustomerID"] = intCustomerID;
                    tbl.Rows[i]["CurLocationID"] = intLocationID;
                    tbl.Rows[i]["UserCreated"] = NORDABEXInit.UserIDNo;
                    tbl.Rows[i]["DateCreated"] = DateTime.Now;
                    tbl.Rows[i]["TransIdentifier"] = intCustomerID;
                    tbl.Rows[i]["TranTypeID"] = 22;
                    tbl.Rows[i]["Mode"] = 1;
                }

                // The master table goes in first and the details second; GetXml then writes both
                // as TranMaster and Reinstates elements.
                DataSet ds = new DataSet();

                //Create Master table
                DataTable masterTable = CreateMasterTable();
                masterTable.TableName = "TranMaster";

                ds.Tables.Add(masterTable);
                ds.Tables.Add(tbl);

                // Any exception from the remote call skips the refetch below and goes to the catch
                // blocks, so the grid keeps the user's ticks after a failed save.
                RemoteObjects.Invoke<ITransaction>
                (
                    objTransaction => { objTransaction.CreateBadDebtReinstates(ds.GetXml()); }
                );

                // Replaces the field with fresh data from the server, so the reinstated debts drop
                // out of the grid if the server no longer returns them.
                dsBaddebtDetails = RemoteObjects.Invoke<ITransactionUtils, DataSet>
                (
                    objTranUtils => { return objTranUtils.FetchBadDebtDetails(this.CustomerID); }
                );
                // Addcolumns runs on the refreshed dsBaddebtDetails before PopulateGrid copies it,
                // so the decrypted *String columns of the refreshed table are filled.
                Addcolumns();
                // Rebinds the grid under the same table name, so the styles added at load still
                // apply without being added again.
                PopulateGrid(dsBaddebtDetails);
                return true;
            }
            catch (FacadeException fexp)
            {
                // A facade error shows its own message; any other exception is turned into a
                // message by CustomMessage. Both return false.
                MessageBox.Show(this, fexp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.UnHandled),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Does the page level data validation.
        /// </summary>
        /// <returns>true, if data is valid.</returns>
        public override bool IsValidData()
        {
            bool bCheckRow = false;
            // The DefaultView of the grid's table follows the same rows the user sees and ticks.
            DataView objDview = ((DataTable)grdBadDebts.DataSource).DefaultView;

            for (int iLoop = 0; iLoop < objDview.Count; iLoop++)
            {
                // Equals(true) only matches a boolean true, so a DBNull or false Selected value
                // counts as unticked.
                if (objDview[iLoop]["Selected"].Equals(true))
                {
                    bCheckRow = true;
                    break;
                }
            }

            if (!bCheckRow)
            {
                // With no ticked row the error is shown on the grid and the result is false, but
                // the date check below still runs so both errors can show at once.
                SetError(grdBadDebts,
                            Globalization.GetMessage(ClientExceptionName.ReinstateSelection));
            }
            else
            {
                SetError(grdBadDebts, String.Empty);
            }

            // Finds ticked rows written off after the transaction date; for example, a row written
            // off on 10 March with a transaction date of 1 March fails and sets the result to
            // false even when rows are ticked.
            if (((DataTable)grdBadDebts.DataSource).Select(String.Format("{0}>'{1}' AND {2} = {3}",
                                                                   "WriteOffDate", this.ldpTranDate.DatePickerValue,
                                                                   "Selected", true)).Length != 0)
            {
                SetError(ldpTranDate,
                            Globalization.GetMessage(ClientExceptionName.WriteOffDateMoreThanTransDate));
                bCheckRow = false;
            }
            else
            {
                // Clears an error left by an earlier failed check.
                SetError(ldpTranDate, String.Empty);
            }
            return bCheckRow;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base form disposes its own controls.
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpBadDebts = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdBadDebts = new FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpDateRange = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpWriteOffDate = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpTranDate = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpBadDebts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBadDebts)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.ldpWriteOffDate.SuspendLayout();
            this.ldpTranDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(455, 343);
            this.ocgOKCancel.OKBtnTag = "btnReinstate";
            this.ocgOKCancel.TabIndex = 40;
            // 
            // grpBadDebts
            // 
            this.grpBadDebts.Controls.Add(this.grdBadDebts);
            this.grpBadDebts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBadDebts.Location = new System.Drawing.Point(10, 85);
            this.grpBadDebts.Name = "grpBadDebts";
            this.grpBadDebts.Size = new System.Drawing.Size(600, 251);
            this.grpBadDebts.TabIndex = 29;
            this.grpBadDebts.TabStop = false;
            this.grpBadDebts.Tag = "grpBadDebts";
            this.grpBadDebts.Text = "Reinstate bad debt";
            // 
            // grdBadDebts
            // 
            this.grdBadDebts.CaptionVisible = false;
            this.grdBadDebts.DataMember = "";
            this.grdBadDebts.EnableMultipleSelection = true;
            this.grdBadDebts.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdBadDebts.HeaderKey = null;
            this.grdBadDebts.IsColumnResized = false;
            this.grdBadDebts.Location = new System.Drawing.Point(10, 20);
            this.grdBadDebts.Name = "grdBadDebts";
            this.grdBadDebts.Position = -1;
            this.grdBadDebts.PrimaryKey = null;
            this.grdBadDebts.ReadOnly = true;
            this.grdBadDebts.RowHeadersVisible = false;
            this.grdBadDebts.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdBadDebts.Size = new System.Drawing.Size(580, 221);
            this.grdBadDebts.TabIndex = 30;
            this.grdBadDebts.WillNotifyStateChange = false;
            this.grdBadDebts.SelectedRowChange += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdBadDebts_SelectedRowChange);
            // 
            // grpDateRange
            // 
            this.grpDateRange.Controls.Add(this.ldpWriteOffDate);
            this.grpDateRange.Controls.Add(this.ldpTranDate);
            this.grpDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDateRange.Location = new System.Drawing.Point(10, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(600, 65);
            this.grpDateRange.TabIndex = 9;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Text = "Date range:";
            // 
            // ldpWriteOffDate
            // 
            this.ldpWriteOffDate.CompareWith = null;
            this.ldpWriteOffDate.DatePickerCausesValidation = true;
            this.ldpWriteOffDate.DatePickerEnabled = false;
            this.ldpWriteOffDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpWriteOffDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpWriteOffDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpWriteOffDate.DatePickerValue = new System.DateTime(2008, 7, 16, 14, 19, 28, 992);
            this.ldpWriteOffDate.DatePickerWidth = 90;
            this.ldpWriteOffDate.IsMandatory = false;
            this.ldpWriteOffDate.IsRequired = false;
            this.ldpWriteOffDate.LabelText = "WriteOff date:";
            this.ldpWriteOffDate.LabelWidth = 73;
            this.ldpWriteOffDate.Location = new System.Drawing.Point(110, 20);
            this.ldpWriteOffDate.Name = "ldpWriteOffDate";
            this.ldpWriteOffDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            this.ldpWriteOffDate.ShowUpDown = false;
            this.ldpWriteOffDate.Size = new System.Drawing.Size(90, 36);
            this.ldpWriteOffDate.TabIndex = 20;
            this.ldpWriteOffDate.TabStop = false;
            this.ldpWriteOffDate.ValueToCompare = null;
            // 
            // ldpTranDate
            // 
            this.ldpTranDate.CompareWith = null;
            this.ldpTranDate.DatePickerCausesValidation = true;
            this.ldpTranDate.DatePickerEnabled = true;
            this.ldpTranDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTranDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTranDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTranDate.DatePickerValue = new System.DateTime(2008, 7, 16, 13, 37, 36, 547);
            this.ldpTranDate.DatePickerWidth = 90;
            this.ldpTranDate.IsMandatory = false;
            this.ldpTranDate.IsRequired = false;
            this.ldpTranDate.LabelText = "Transaction date:";
            this.ldpTranDate.LabelWidth = 90;
            this.ldpTranDate.Location = new System.Drawing.Point(10, 20);
            this.ldpTranDate.Name = "ldpTranDate";
            this.ldpTranDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            this.ldpTranDate.ShowUpDown = false;
            this.ldpTranDate.Size = new System.Drawing.Size(90, 36);
            this.ldpTranDate.TabIndex = 10;
            this.ldpTranDate.ValueToCompare = null;
            // 
            // ReinstateBadDebts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 373);
            this.Controls.Add(this.grpDateRange);
            this.Controls.Add(this.grpBadDebts);
            this.Name = "ReinstateBadDebts";
            this.Text = "Reinstate Bad Debts";
            this.Controls.SetChildIndex(this.grpBadDebts, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpBadDebts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdBadDebts)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.ldpWriteOffDate.ResumeLayout(false);
            this.ldpWriteOffDate.PerformLayout();
            this.ldpTranDate.ResumeLayout(false);
            this.ldpTranDate.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
