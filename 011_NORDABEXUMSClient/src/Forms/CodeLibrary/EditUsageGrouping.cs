/*
 * Edits one usage grouping: a group name plus a grid of tiers, each with TierMin, TierMax,
 * CostPerUnit and UnitVolume. PreLoadData fetches the tier table for intUsageGroupID, styles and
 * binds the grid, then hooks RowChanged so that each later edit clears the old errors and reruns
 * validation. The tiers must form a chain: the first starts at 0 and each TierMin equals the
 * previous row's TierMax. UsageTierColumn, btnDelete_Click and SetUpDefaultColumn all rewrite
 * TierMin values to keep that chain. Save sends the header row and a copy of the tier table as one
 * XML DataSet to the code library service.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Summary description for EditUsageGrouping.
    /// </summary>
    public partial class EditUsageGrouping : NordabexBaseEditForm
    {
        /// <summary>
        /// Id passed to the report service when loading, and written to the header row on save; it
        /// is 0 until a caller sets UsageGroupID.
        /// </summary>
        int intUsageGroupID;
        private string strGroupName;
        /// <summary>
        /// Starts as an empty placeholder from the constructor, and is replaced by the fetched
        /// table in PreLoadData.
        /// </summary>
        private System.Data.DataTable dtbUsageGroupingDetails;

        /// <summary>
        /// Read by PreLoadData to fill the name box, so it must be set before the form loads.
        /// </summary>
        public string GroupName
        {
            get { return strGroupName; }
            set { strGroupName = value; }
        }

        /// <summary>
        /// Must be set before PreLoadData, which loads the tiers for this id.
        /// </summary>
        public int UsageGroupID
        {
            get { return intUsageGroupID; }
            set { intUsageGroupID = value;  }
        }

        //override NotifyStateChange function
            public override void NotifyStateChange()
		{
			// Delete is only enabled when the grid has rows, so btnDelete_Click is not reached
			// with an empty table.
			if (grdUsageGrpTier.Count > 0)
			{
				btnDelete.Enabled = true;
			}
			else
			{
				btnDelete.Enabled = false;
			}

			base.NotifyStateChange ();
		}

        /// <summary>
        /// The style only takes effect while the bound table is named tblUsageGroupingDetail. The
        /// Contains check lets this run again without adding a duplicate style.
        /// </summary>
        public void ApplyGridStyles()
        {
            if (grdUsageGrpTier.TableStyles.Contains("tblUsageGroupingDetail") == false)
            {
                DataGridTableStyle Tds = new DataGridTableStyle();
                Tds.RowHeadersVisible = false;
                Tds.MappingName = "tblUsageGroupingDetail";
                Tds.ReadOnly = false;
                Tds.AllowSorting = false;

                DataGridIntegerColumn TierMinTextBoxCol = new DataGridIntegerColumn();
                TierMinTextBoxCol.AllowNegative = false;
                TierMinTextBoxCol.DataAlignment = HorizontalAlignment.Right;
                TierMinTextBoxCol.MappingName = "TierMin";
                // TierMin is read-only because it is always derived from the previous row's
                // TierMax, by the code below or by the delete and add handlers.
                TierMinTextBoxCol.ReadOnly = true;
                TierMinTextBoxCol.Width = 51;

                DataGridIntegerColumn TierMaxTextBoxCol = new UsageTierColumn();
                TierMaxTextBoxCol.AllowNegative = false;
                TierMaxTextBoxCol.DataAlignment = HorizontalAlignment.Right;
                TierMaxTextBoxCol.MappingName = "TierMax";
                TierMaxTextBoxCol.ReadOnly = false;
                TierMaxTextBoxCol.Width = 52;
                // Nine digits cap TierMax at 999999999, the same limit that disables btnAdd in
                // ValidateTiers.
                TierMaxTextBoxCol.MaxLength = 9;

                DataGridDecimalColumn ValueTextBoxCol = new DataGridDecimalColumn();
                ValueTextBoxCol.MappingName = "CostPerUnit";
                ValueTextBoxCol.Width = 85;
                ValueTextBoxCol.MinimumValue = -9999999.99999999m;
                ValueTextBoxCol.MaximumValue = 9999999.99999999m;
                ValueTextBoxCol.AllowNegative = true;
                ValueTextBoxCol.ReadOnly = false;
                ValueTextBoxCol.Scale = 8;
                // Precision 15 with scale 8 leaves seven integer digits, which matches the
                // ±9999999.99999999 bounds set above.
                ValueTextBoxCol.Precision = 15; 

                DataGridDecimalColumn UnitVolumeCol = new DataGridDecimalColumn();
                UnitVolumeCol.MappingName = "UnitVolume";
                UnitVolumeCol.Width = 115;
                UnitVolumeCol.MinimumValue = 1;
                UnitVolumeCol.MaximumValue = 9999999999.99999m;
                UnitVolumeCol.AllowNegative = false;
                UnitVolumeCol.Scale = 5;
                // Precision 15 with scale 5 leaves ten integer digits, which gives the
                // 9999999999.99999 maximum.
                UnitVolumeCol.Precision = 15;

                Tds.GridColumnStyles.Add(TierMinTextBoxCol);
                Tds.GridColumnStyles.Add(TierMaxTextBoxCol);
                Tds.GridColumnStyles.Add(ValueTextBoxCol);
                Tds.GridColumnStyles.Add(UnitVolumeCol);

                // Add the table style
                grdUsageGrpTier.TableStyles.Add(Tds);
            }
        }

        /// <summary>
        /// TierMax column that pushes each edited value into the next row's TierMin, so the chain
        /// stays closed while the user types.
        /// </summary>
        internal class UsageTierColumn : DataGridIntegerColumn
        {
            internal UsageTierColumn()
            {
            }

            protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
            {
                base.SetColumnValueAtRow(source, rowNum, value);

                // The last row has no successor. For rows 0–10 and 10–20, setting the first
                // TierMax to 15 turns the second row into 15–20.
                if ((rowNum) < source.Count - 1)
                {
                    ((DataRowView)source.List[rowNum + 1])["TierMin"] = Convert.ToInt64(value);
                }
            }
        }

        //initialize empty constructor
        public EditUsageGrouping()
		{
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            grdUsageGrpTier.SelectionMode = GridSelectionMode.RowSelect;
			
            intUsageGroupID = 0;
			
            grdUsageGrpTier.ReadOnly = false;

            btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            btnDelete.Click += new System.EventHandler(this.btnDelete_Click);

            // Placeholder so the field is not null before PreLoadData. No RowChanged handler is
            // attached to this table.
            dtbUsageGroupingDetails = new DataTable();
		}

        private void dtbUsageGroupingDetails_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			// Errors are cleared on every row first, because ValidateTiers only sets errors and
			// stops at the first bad row. Without this, marks from earlier edits would stay.
			eprValidate.Clear();
			
			foreach ( DataRow Row in dtbUsageGroupingDetails.Rows )
			{
				Row.ClearErrors();
			}

			this.IsValidData();
			NotifyStateChange();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			int intCurrentRow = grdUsageGrpTier.CurrentRowIndex;
			// When the first row is deleted, its successor becomes the new first tier, so its
			// TierMin is reset to 0.
			if(intCurrentRow == 0 && dtbUsageGroupingDetails.Rows.Count > 1)
			{ 
				dtbUsageGroupingDetails.Rows[intCurrentRow + 1]["TierMin"]=0; 
			}
			else if(intCurrentRow <= dtbUsageGroupingDetails.Rows.Count - 2)
			{
				// A middle row's successor takes over the deleted row's lower bound. For example,
				// deleting 10–20 from 0–10, 10–20, 20–30 leaves 0–10, 10–30. The last row needs no
				// change.
				dtbUsageGroupingDetails.Rows[intCurrentRow + 1]["TierMin"]=dtbUsageGroupingDetails.Rows[intCurrentRow]["TierMin"]; 
			}

            dtbUsageGroupingDetails.Rows.RemoveAt(grdUsageGrpTier.CurrentRowIndex);
            // Commits every pending change in the table, so all remaining rows end up Unchanged.
            dtbUsageGroupingDetails.AcceptChanges();
			NotifyStateChange();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
            // Defaults are set before NewRow so the new row continues the chain. If the highest
            // TierMax is 500, the new row is 500–501 with CostPerUnit 0 and UnitVolume 1.
            SetUpDefaultColumn();
			dtbUsageGroupingDetails.Rows.Add(dtbUsageGroupingDetails.NewRow());
            grdUsageGrpTier.DataSource = dtbUsageGroupingDetails;
			// Moves the grid cursor to the newly appended last row.
			grdUsageGrpTier.CurrentRowIndex = (grdUsageGrpTier.Count > 0) ? (grdUsageGrpTier.Count - 1):0;
            NotifyStateChange();
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so ValidateTiers and its error marking run only after the
        /// base checks pass.
        /// </summary>
        public override bool IsValidData()
        {
            // Base class returns false when screen is not valid.
            return (base.IsValidData() && ValidateTiers());
        }

		public override void FormLoad ()
		{
		}

        public override bool PreLoadData()
        {
            //set the group name value
            lstrUsageGroup.TextBoxText = this.GroupName;

            dtbUsageGroupingDetails = (DataTable)Utils.RemoteObjects.Invoke<IReport, DataTable>
                (
                    (IReport objReport) => objReport.ListUsageGroupingDetails(intUsageGroupID)
                );

            // disable delete button if no data
            if (dtbUsageGroupingDetails.Rows.Count == 0)
                btnDelete.Enabled = false;

            ApplyGridStyles();

            dtbUsageGroupingDetails.DefaultView.AllowNew = false;
            // With AllowNew off, the grid shows no new-row line, so rows can only be added through
            // btnAdd with its chained defaults.
            dtbUsageGroupingDetails.DefaultView.AllowDelete = false;

            grdUsageGrpTier.DataSource = dtbUsageGroupingDetails;

            if (dtbUsageGroupingDetails != null)
            {
                // The handler is attached only after the table is loaded and bound, so the initial
                // fill does not trigger validation.
                dtbUsageGroupingDetails.RowChanged += new DataRowChangeEventHandler(this.dtbUsageGroupingDetails_RowChanged);
            }
            return true;
        }

        /// <summary>
        /// Sets the column defaults used by the next NewRow: TierMin is the current maximum TierMax
        /// (or 0 when the table is empty), and TierMax is one more.
        /// </summary>
        public void SetUpDefaultColumn()
        {
            // Find the max tier value.
            if (dtbUsageGroupingDetails.Rows.Count > 0)
                dtbUsageGroupingDetails.Columns["TierMin"].DefaultValue = int.Parse(dtbUsageGroupingDetails.Compute("MAX(TierMax)", "").ToString());
            else
                dtbUsageGroupingDetails.Columns["TierMin"].DefaultValue = 0;


            // TierMax default value is greater than TierMin.
            dtbUsageGroupingDetails.Columns["TierMax"].DefaultValue = int.Parse(dtbUsageGroupingDetails.Columns["TierMin"].DefaultValue.ToString()) + 1;

            dtbUsageGroupingDetails.Columns["CostPerUnit"].DefaultValue = 0d;
            dtbUsageGroupingDetails.Columns["UnitVolume"].DefaultValue = 1;
        }

        /// <summary>
        /// Walks the rows in order, tracking the last accepted TierMax in intLastMax. It marks the
        /// first faulty row it finds, then stops.
        /// </summary>
        private bool ValidateTiers()
        {
            int intLastMax = 0;
            bool blnIsValid = true;
            
            if (!grdUsageGrpTier.IsValid)
                eprValidate.Clear();

            if (grdUsageGrpTier.Count == 0)
            {
                // With no tiers the data is invalid, but Add stays enabled so the user can create
                // the first tier.
                SetError(grdUsageGrpTier, "Usage Tiers must be defined.");
                btnAdd.Enabled = true;
                return false;
            }

            // Select with an always-true filter returns every row as an array.
            foreach (DataRow row in dtbUsageGroupingDetails.Select("0=0"))
            {

                int intTierMax = ((int)row["TierMax"]);
                int intTierMin = ((int)row["TierMin"]);

                // If either value is missing, both columns are checked so each missing one gets
                // its own error before the loop stops.
                if (row.IsNull("CostPerUnit") || row.IsNull("UnitVolume"))
                {
                    if (row.IsNull("CostPerUnit"))
                        row.SetColumnError(dtbUsageGroupingDetails.Columns["CostPerUnit"], "Cost Per Unit was not defined.");

                    if (row.IsNull("UnitVolume"))
                        row.SetColumnError(dtbUsageGroupingDetails.Columns["UnitVolume"], "Number of Units was not defined");

                    blnIsValid = false;
                    break;
                }

                decimal decCostPerUnit = ((decimal)row["CostPerUnit"]);
                decimal intUnitsVolume = ((decimal)row["UnitVolume"]);

                // A row is accepted when it starts exactly at the previous maximum and ends above
                // its own start. For example, 0–10 then 10–25 passes and sets intLastMax to 25.
                if (intLastMax < intTierMax && (intTierMin == intLastMax && intTierMin < intTierMax))
                {
                    intLastMax = intTierMax;
                    // Tier is valid
                }
                else
                {
                    // Only the first row in the table gets the "should be zero" message. A later
                    // row such as 50–200 after a maximum of 100 is not caught by the two checks
                    // below and reaches the final branch.
                    if (intTierMin != intLastMax && dtbUsageGroupingDetails.Rows.IndexOf(row) == 0)
                    {
                        row.SetColumnError(dtbUsageGroupingDetails.Columns["TierMin"], "Tier Min should be zero for first Tier");
                    }
                    else if (intTierMin >= intTierMax)
                    {
                        row.SetColumnError(dtbUsageGroupingDetails.Columns["TierMin"], "Tier Max should be greater than the associated Tier Min.");
                    }
                    else if (intTierMax <= intLastMax)
                    {
                        row.SetColumnError(dtbUsageGroupingDetails.Columns["TierMax"], "Tier Max should be less than previous Tier Max.");
                    }
                    else
                    {
                        row.SetColumnError(dtbUsageGroupingDetails.Columns["TierMin"], "Unknown error detected on row.");
                    }

                    blnIsValid = false;
                    break;
                }

                if (intUnitsVolume < 1)
                {
                    row.SetColumnError(dtbUsageGroupingDetails.Columns["UnitVolume"], "Unit Volume must be greater than or equal to 1.");
                    blnIsValid = false;
                    break;
                }

                if (decCostPerUnit < -9999999.99999999m || decCostPerUnit > 9999999.99999999m)
                {
                    row.SetColumnError(dtbUsageGroupingDetails.Columns["CostPerUnit"], "Cost per Unit should be between -9999999.99999999 and 9999999.99999999.");
                    blnIsValid = false;
                    break;
                }
            }

            // intLastMax counts only the tiers accepted before any failure. Once it reaches the
            // nine-digit cap of 999999999, no further tier can follow, so Add is disabled.
            btnAdd.Enabled = (intLastMax < 999999999);

            // Always fire up notify state change since
            // there's an event handler to tell when it's dirty.
            NotifyStateChange();
            return blnIsValid;
        }

        protected override bool Save()
        {
            try
            {
                // 1. Add current Usage Grouping Header info.
                DataSet dstUsageGrouping = new DataSet();
                // The header table goes first, and the detail copy second under its own table
                // name, in the same DataSet.
                dstUsageGrouping.Tables.Add(CreateUsageGrouping());

                // Second table with detail data
                // Table name must always be tblUsageGroupingDetail;
                dstUsageGrouping.Tables.Add(dtbUsageGroupingDetails.Copy());

                Utils.RemoteObjects.Invoke<ICodeLibrary>
                (
                    (ICodeLibrary objCodeLibrary) => objCodeLibrary.UpdateUsageGroupingReportConfig(dstUsageGrouping.GetXml())
                );
                return true;
            }
            catch (FacadeException ex)
            {
                // A unique key violation
                if (ex.ErrorCode == 90001)
                {
                    // The message is stripped of spaces and uppercased, so "Group Name" and
                    // "groupname" both count as a duplicate name. In that case the error is placed
                    // on the name box.
                    if ((ex.Message ?? "").Replace(" ", "").Trim().ToUpper().Contains(("GROUPNAME")))
                    {
                        MessageBox.Show(this, CustomMessage.Get(Utils.Enumerations.ErrorType.AlreadyExists), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        SetError(lstrUsageGroup, ex.Message);
                        lstrUsageGroup.Focus();
                    }
                    else
                    {
                        MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Returning false reports the failed save to the base form.
                return false;
            }
            catch (Exception ex)
            {
                //show error notification message
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Builds a one-row header table holding the form mode, the group id, the company id and
        /// the group name.
        /// </summary>
        private DataTable CreateUsageGrouping()
        {
            DataTable dtbUsageGrouping = new DataTable("tblUsageGrouping");
            DataColumn Mode = new DataColumn("Mode", typeof(int));
            DataColumn UsageGroupingID = new DataColumn("UsageGroupingID", typeof(int));
            DataColumn CompanyID = new DataColumn("CompanyID", typeof(int));
            DataColumn GroupName = new DataColumn("GroupName", typeof(string));
            
            dtbUsageGrouping.Columns.Add(Mode);
            dtbUsageGrouping.Columns.Add(UsageGroupingID);
            dtbUsageGrouping.Columns.Add(CompanyID);
            dtbUsageGrouping.Columns.Add(GroupName);
            
            DataRow dr = dtbUsageGrouping.NewRow();

            dr[Mode] = this.FormMode;
            dr[UsageGroupingID] = this.UsageGroupID;
            dr[CompanyID] = NORDABEXInit.CompanyID;
            // Only trailing spaces are removed; leading spaces are kept.
            dr[GroupName] = lstrUsageGroup.TextBoxText.TrimEnd(' ');

            dtbUsageGrouping.Rows.Add(dr);
            
            dtbUsageGrouping.AcceptChanges();
            return dtbUsageGrouping;
        }

    }
}
