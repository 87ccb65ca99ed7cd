/*
 * Edits the tier rows of one rate study in a grid and saves them with the study's name. The caller
 * sets RateStudyID and RateStudyName before PreLoadData runs. PreLoadData fetches the study's
 * tiers and a list of rates to clone from the report service, binds both, and only then attaches
 * the RowChanged handler. From that point every row change clears the old errors and re-runs
 * IsValidData (base checks, then ValidateTiers), and NotifyStateChange enables Delete only while
 * rows exist. Save validates again, packs a header row and a copy of the tiers into one DataSet,
 * and sends its XML to the code library service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Interfaces;
using System.Data.SqlClient;
using NORDABEX.UMS.Client.Common;
using System.Linq;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public class EditRateStudyDetail : NordabexBaseEditForm
    {
        /// <summary>
        /// Selects the tiers fetched in PreLoadData and is written into the header row by
        /// CreateRateStudy; it stays 0 until a caller sets RateStudyID.
        /// </summary>
        private int intRateStudyID = 0;
        private string strRateStudyName;
        /// <summary>
        /// Bound to the grid. PreLoadData replaces the empty table made in the constructor with the
        /// service result, so the RowChanged handler and the column defaults apply only to the
        /// loaded table.
        /// </summary>
        private DataTable dtbRateStudyDetails;
        /// <summary>
        /// Rates offered for cloning, with a placeholder row (RateID -1) inserted at index 0 so
        /// that "nothing chosen" is a selectable value.
        /// </summary>
        private DataTable dtbRateCloneList;

        /// <summary>
        /// Only pre-fills the name box in PreLoadData; Save reads the name back from that box, not
        /// from this property.
        /// </summary>
        public string RateStudyName
        {
            get
            {
                return strRateStudyName;
            }
            set
            {
                strRateStudyName = value;
            }
        }
        public int RateStudyID
        {
            get
            {
                return intRateStudyID;
            }
            set
            {
                intRateStudyID = value;
            }
        }

        /// <summary>
        /// Delete is usable only while the grid holds at least one row, which keeps btnDelete_Click
        /// from indexing an empty table.
        /// </summary>
        public override void NotifyStateChange()
        {
            if (grdRateStudyTierDetail.Count > 0)
            {
                btnDelete.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
            }

            base.NotifyStateChange();
        }
        /// <summary>
        /// The DataGrid applies a table style only to a bound table whose TableName equals
        /// MappingName, so these column settings take effect only if the bound table is named
        /// "tblRateStudyDetail".
        /// </summary>
        public void ApplyGridStyles()
        {
            if (grdRateStudyTierDetail.TableStyles.Contains("tblRateStudyDetail") == false)
            {
                // Create and add style to table
                DataGridTableStyle dtbStyle = new DataGridTableStyle();
                dtbStyle.RowHeadersVisible = false;
                dtbStyle.MappingName = "tblRateStudyDetail";
                dtbStyle.ReadOnly = false;
                // Sorting is off so grid row order stays equal to table row order; btnDelete_Click
                // uses the grid's current row index directly as an index into
                // dtbRateStudyDetails.Rows.
                dtbStyle.AllowSorting = false;

                //RDType Description Column
                DataGridStringColumn colRDTypeDesc = new DataGridStringColumn();
                colRDTypeDesc.Alignment = HorizontalAlignment.Left;
                colRDTypeDesc.MappingName = "RDTypeDesc";
                colRDTypeDesc.ReadOnly = true;
                colRDTypeDesc.Width = 40;
                colRDTypeDesc.HeaderAlignment = HorizontalAlignment.Left;

                //TierNo Column
                DataGridIntegerColumn colTierNo = new DataGridIntegerColumn();
                colTierNo.AllowNegative = false;
                colTierNo.DataAlignment = HorizontalAlignment.Right;
                colTierNo.MappingName = "TierNo";
                // Tier numbers are not typed by the user; they come from SetUpDefaultColumn, the
                // renumbering in btnDelete_Click, or a clone.
                colTierNo.ReadOnly = true;
                colTierNo.Width = 48;

                //CostPerUnit
                DataGridDecimalColumn colCostPerUnit = new DataGridDecimalColumn();

                colCostPerUnit.MappingName = "CostPerUnit";
                colCostPerUnit.Width = 92;
                // These bounds are the same ones ValidateTiers checks. Scale 8 plus 7 integer
                // digits gives precision 15, e.g. 9999999.99999999.
                colCostPerUnit.MinimumValue = -9999999.99999999m;
                colCostPerUnit.MaximumValue = 9999999.99999999m;
                colCostPerUnit.AllowNegative = true;
                colCostPerUnit.ReadOnly = false;
                colCostPerUnit.Scale = 8;
                colCostPerUnit.Precision = 15;
                

                //Unit Volume
                DataGridDecimalColumn colUnitVolume = new DataGridDecimalColumn();

                colUnitVolume.MappingName = "UnitVolume";
                colUnitVolume.Width = 105;
                // A minimum of 1 matches ValidateTiers' "at least 1" rule. Ten integer digits plus
                // scale 5 gives precision 15, the maximum 9999999999.99999.
                colUnitVolume.MinimumValue = 1M;
                colUnitVolume.MaximumValue = 9999999999.99999M;
                colUnitVolume.AllowNegative = false;
                colUnitVolume.Scale = 5;
                colUnitVolume.Precision = 15;

                //Volume Allocation
                DataGridDecimalColumn colVolumeAllocation = new DataGridDecimalColumn();

                // The bounds match UnitVolume; the cross-field rule UnitVolume <= VolumeAllocation
                // is checked only in ValidateTiers.
                colVolumeAllocation.MappingName = "VolumeAllocation";
                colVolumeAllocation.Width = 115;
                colVolumeAllocation.MinimumValue = 1M;
                colVolumeAllocation.MaximumValue = 9999999999.99999M;
                colVolumeAllocation.AllowNegative = false;
                colVolumeAllocation.Scale = 5;
                colVolumeAllocation.Precision = 15;


                //Add columns to the new table styles
                dtbStyle.GridColumnStyles.Add(colRDTypeDesc);
                // The order of these Add calls is the left-to-right column order in the grid.
                dtbStyle.GridColumnStyles.Add(colTierNo);
                dtbStyle.GridColumnStyles.Add(colCostPerUnit);
                dtbStyle.GridColumnStyles.Add(colUnitVolume);
                dtbStyle.GridColumnStyles.Add(colVolumeAllocation);

                //only add when the column does not exist, otherwise, a grid exception error occurs.
                grdRateStudyTierDetail.TableStyles.Add(dtbStyle);
            }
        }
        public EditRateStudyDetail()
            : base()
        {
            InitializeComponent();

            // Whole-row selection makes the current row the unit that Delete removes.
            grdRateStudyTierDetail.SelectionMode = GridSelectionMode.FullRow;
            intRateStudyID = 0;
            grdRateStudyTierDetail.ReadOnly = false;
            // Add and Delete are wired here; the clone button is wired in InitializeComponent.
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnDelete.Click += new EventHandler(btnDelete_Click);
            dtbRateStudyDetails = new System.Data.DataTable();

        }

        #region Event Handlers

        /// <summary>
        /// Runs for every row change, including the ones made by Add, Delete renumbering and clone.
        /// Old errors on the provider and on every row are cleared first, because ValidateTiers
        /// stops at the first bad row and would otherwise leave stale marks on rows it no longer
        /// reaches.
        /// </summary>
        private void dtbUsageGroupingDetails_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            eprValidate.Clear();
            foreach (DataRow drw in dtbRateStudyDetails.Rows)
            {
                drw.ClearErrors();
            }

            IsValidData();
            NotifyStateChange();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Delete is enabled only when rows exist, so this index is expected to point at a real
            // table row.
            int intRowIndex = grdRateStudyTierDetail.CurrentRowIndex;
            //Re-setting no. if the record being deleted is at the first row.
            //Updates the tier at the second row with the tier of the first row.
            if (intRowIndex == 0 && dtbRateStudyDetails.Rows.Count > 1)
            {
                dtbRateStudyDetails.Rows[intRowIndex + 1]["TierNo"] = 1;
            }
            //This condition is to prevent error index out of bound for cursed index.
            else if (intRowIndex <= dtbRateStudyDetails.Rows.Count - 2)
            {
                dtbRateStudyDetails.Rows[intRowIndex + 1]["TierNo"] = dtbRateStudyDetails.Rows[intRowIndex]["TierNo"];
            }

            // The value at column position 3 of the row about to be removed is where renumbering
            // starts.
            int intCurrentTierNo = Convert.ToInt32(dtbRateStudyDetails.Rows[intRowIndex].ItemArray[3]);
            dtbRateStudyDetails.Rows.RemoveAt(grdRateStudyTierDetail.CurrentRowIndex);

            // Renumbers every row from the starting tier to the end so tiers stay consecutive.
            // Example: tiers 1,2,3,4 and row 1 (tier 2) is deleted. The remaining rows read 1,2,4,
            // and the loop for i=2..3 sets Rows[1]=2 and Rows[2]=3, giving 1,2,3.
            for (int i = intCurrentTierNo; i <= dtbRateStudyDetails.Rows.Count; i++)
            {
                dtbRateStudyDetails.Rows[i - 1]["TierNo"] = i;
            }

            // Commits the renumbered values so every remaining row is in the Unchanged state.
            dtbRateStudyDetails.AcceptChanges();

            NotifyStateChange();
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Defaults must be set before NewRow, because NewRow copies each column's DefaultValue
            // into the new row.
            SetUpDefaultColumn();
            // Adding the row raises RowChanged, so the new tier is validated right away with its
            // default values.
            dtbRateStudyDetails.Rows.Add(dtbRateStudyDetails.NewRow());
            grdRateStudyTierDetail.DataSource = dtbRateStudyDetails;
            // After the add, Count is at least 1, so the cursor lands on the new last row.
            grdRateStudyTierDetail.CurrentRowIndex = grdRateStudyTierDetail.Count > 0 ? grdRateStudyTierDetail.Count - 1 : 0;

            NotifyStateChange();
        }



        #endregion


        private void BtnCloneRate_Click(object sender, EventArgs e)
        {
            // The placeholder RateID -1 fails this test, so nothing is fetched until a real rate
            // is picked.
            if ((int)cboRateCloneList.ComboBoxSelectedValue > 0)
            {
                DataTable dtbCloneRateDetails = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IReport, DataTable>(
             (objReportUtils) =>
             {

                 return objReportUtils.RateStudy_CloneRateDetails((int)cboRateCloneList.ComboBoxSelectedValue);

             }
         );

                // An empty result leaves the current tiers untouched; otherwise all current rows
                // are replaced.
                if (dtbCloneRateDetails.Rows.Count > 0)
                {
                    dtbRateStudyDetails.Rows.Clear();

                    foreach (DataRow dtrRateStudyDetails in dtbCloneRateDetails.Rows)
                    {
                        // Rows are rebuilt in the current table rather than taking the fetched
                        // table, so the grid binding and the RowChanged handler stay attached.
                        // Each Add revalidates.
                        DataRow dtrClone = dtbRateStudyDetails.NewRow();
                        dtrClone["RDTypeID"] = dtrRateStudyDetails["RDTypeID"];
                        dtrClone["RDTypeDesc"] = dtrRateStudyDetails["RDTypeDesc"];
                        dtrClone["TierNo"] = dtrRateStudyDetails["TierNo"];
                        dtrClone["CostPerUnit"] = dtrRateStudyDetails["CostPerUnit"];
                        dtrClone["UnitVolume"] = dtrRateStudyDetails["UnitVolume"];
                        dtrClone["VolumeAllocation"] = dtrRateStudyDetails["VolumeAllocation"];
                        dtbRateStudyDetails.Rows.Add(dtrClone);
                    }

                    NotifyStateChange();
                }
            }

        }

        #region Validation


        public override bool IsValidData()
        {
            // && short-circuits, so ValidateTiers (and its row errors) runs only when the base
            // validation passes.
            return base.IsValidData() && ValidateTiers();
        }

        #endregion

        #region Private Methods

        public override void FormLoad()
        {

        }

        /// <summary>
        /// The RowChanged handler is attached only after the data is loaded and bound, so loading
        /// itself triggers no validation. Always returns true.
        /// </summary>
        public override bool PreLoadData()
        {
            // Stays disabled until cboRateCloneList_ComboBoxSelectedValueChanged sees a real rate
            // chosen.
            btnCloneRate.Enabled = false;
            lstrRateStudy.TextBoxText = RateStudyName;

            dtbRateStudyDetails = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IReport, DataTable>(
              (objReport) =>
              {
                  return objReport.ListRateStudyDetails(intRateStudyID);

              }
          );
            if (dtbRateStudyDetails.Rows.Count == 0)
            {
                btnDelete.Enabled = false;
            }
            dtbRateCloneList = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IReport, DataTable>(
          (objReportUtils) =>
          {
              return objReportUtils.ListRateToClone(NORDABEXInit.CompanyID);
          }
      );

            // The placeholder row goes in at index 0 with RateID -1. Every "> 0" test on the
            // selected value treats it as no selection.
            DataRow dtrRateToClone = dtbRateCloneList.NewRow();

            dtrRateToClone["RateID"] = "-1";
            dtrRateToClone["RateListDesc"] = "";
            dtrRateToClone["Service"] = "";
            dtrRateToClone["RateCode"] = "";
            dtrRateToClone["Rate"] = "";

            dtbRateCloneList.Rows.InsertAt(dtrRateToClone, 0);

            cboRateCloneList.ComboBoxDataSource = dtbRateCloneList;
            cboRateCloneList.ComboBoxDisplayMember = "RateListDesc";
            cboRateCloneList.ComboBoxValueMember = "RateID";
            cboRateCloneList.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(cboRateCloneList_ComboBoxSelectedValueChanged);
            ApplyGridStyles();

            // The grid can neither add nor delete rows by itself. Rows enter only through Add or
            // clone and leave only through Delete, which keeps tier numbering under this form's
            // control.
            dtbRateStudyDetails.DefaultView.AllowNew = false;
            dtbRateStudyDetails.DefaultView.AllowDelete = false;
            grdRateStudyTierDetail.DataSource = dtbRateStudyDetails;

            if (dtbRateStudyDetails != null)
            {
                dtbRateStudyDetails.RowChanged += new DataRowChangeEventHandler(dtbUsageGroupingDetails_RowChanged);
            }
            return true;

        }

        void cboRateCloneList_ComboBoxSelectedValueChanged()
        {
            // Only real rates (RateID > 0) enable cloning; choosing the placeholder disables it
            // again.
            btnCloneRate.Enabled = (int)cboRateCloneList.ComboBoxSelectedValue > 0;
        }

        /// <summary>
        /// Sets the values the next NewRow receives. It must run before each add so TierNo reflects
        /// the rows present at that moment.
        /// </summary>
        public void SetUpDefaultColumn()
        {
            dtbRateStudyDetails.Columns["RDTypeID"].DefaultValue = 1;
            dtbRateStudyDetails.Columns["RDTypeDesc"].DefaultValue = "Consumption";
            if (dtbRateStudyDetails.Rows.Count > 0)
            {
                // Next tier is the current maximum plus one; e.g. tiers 1,2,3 give 3+1 = 4. A
                // maximum above 255 makes byte.Parse throw. The empty-table case is handled
                // separately because MAX over no rows yields DBNull.
                dtbRateStudyDetails.Columns["TierNo"].DefaultValue = (byte.Parse(dtbRateStudyDetails.Compute("MAX(TierNo)", "").ToString()) + 1);
            }
            else
            {
                dtbRateStudyDetails.Columns["TierNo"].DefaultValue = byte.Parse("1").ToString();
            }
            // CostPerUnit 0 with UnitVolume and VolumeAllocation both 1 are the smallest values
            // ValidateTiers accepts (1 >= 1 and 1 <= 1), so a freshly added tier passes.
            dtbRateStudyDetails.Columns["CostPerUnit"].DefaultValue = 0.0;
            dtbRateStudyDetails.Columns["UnitVolume"].DefaultValue = 1;
            dtbRateStudyDetails.Columns["VolumeAllocation"].DefaultValue = 1;

        }

        /// <summary>
        /// This method checks whether the tier details are valid.
        /// </summary>

        private bool ValidateTiers()
        {
            int intRecords = 0;

            bool blnValid = true;

            if (!grdRateStudyTierDetail.IsValid)
            {
                eprValidate.Clear();
            }

            // With no rows, the grid gets an error and Add stays usable so a first tier can be
            // entered; this path returns before NotifyStateChange.
            if (grdRateStudyTierDetail.Count == 0)
            {
                this.SetError(grdRateStudyTierDetail, "Usage Tiers must be defined.");
                btnAdd.Enabled = true;
                return false;
            }
            else
            {

                // The filter "0=0" is true for every row, so this takes an array snapshot of all
                // current rows.
                DataRow[] drwUsageDetails = dtbRateStudyDetails.Select("0=0");
                foreach (DataRow drUsageDetail in drwUsageDetails)
                {
                    // This unboxing cast needs TierNo stored as byte; any other stored type throws
                    // InvalidCastException.
                    Byte bytTierNo = (byte)drUsageDetail["TierNo"];

                    // Marks every missing field of this row, then stops checking later rows.
                    if (drUsageDetail.IsNull("CostPerUnit") || drUsageDetail.IsNull("UnitVolume") || drUsageDetail.IsNull("VolumeAllocation"))
                    {
                        if (drUsageDetail.IsNull("CostPerUnit"))
                        {
                            drUsageDetail.SetColumnError((DataColumn)dtbRateStudyDetails.Columns["CostPerUnit"], "Cost Per Unit was not defined.");
                        }
                        if (drUsageDetail.IsNull("UnitVolume"))
                        {
                            drUsageDetail.SetColumnError((DataColumn)dtbRateStudyDetails.Columns["UnitVolume"], "Number of Units was not defined");
                        }
                        if (drUsageDetail.IsNull("VolumeAllocation"))
                        {
                            drUsageDetail.SetColumnError((DataColumn)dtbRateStudyDetails.Columns["VolumeAllocation"], "Volume Allocation was not defined.");
                        }
                        blnValid = false;
                        break;
                    }

                    // These unboxing casts need the three columns stored as decimal.
                    decimal decCostPerUnit = (decimal)drUsageDetail["CostPerUnit"];
                    decimal decUnitVolume = (decimal)drUsageDetail["UnitVolume"];
                    decimal decVolumeAllocation = (decimal)drUsageDetail["VolumeAllocation"];

                    // Example: UnitVolume 0.5 fails here, and so does any value below 1 that
                    // arrived through load or clone rather than the grid editor.
                    if (decUnitVolume < 1M)
                    {
                        drUsageDetail.SetColumnError((DataColumn)dtbRateStudyDetails.Columns["UnitVolume"], "Unit Volume must be greater than or equal to 1.");
                        blnValid = false;
                        break;
                    }

                    // Repeats the grid column's range, so values that never passed through the
                    // editor (loaded or cloned) are still checked.
                    if (decCostPerUnit < -9999999.99999999M || decCostPerUnit > 9999999.99999999M)
                    {
                        drUsageDetail.SetColumnError((DataColumn)dtbRateStudyDetails.Columns["CostPerUnit"], "Cost per Unit should be between -9999999.99999999 and 9999999.99999999.");
                        blnValid = false;
                        break;
                    }

                    // Example: UnitVolume 500 with VolumeAllocation 100 fails; 100 with 100
                    // passes.
                    if (decUnitVolume > decVolumeAllocation)
                    {
                        drUsageDetail.SetColumnError((DataColumn)dtbRateStudyDetails.Columns["UnitVolume"], "Number of Units must be between 0 and " + drUsageDetail["VolumeAllocation"].ToString());
                        blnValid = false;
                        break;
                    }

                }
                btnAdd.Enabled = intRecords < 999999999;
            }


            NotifyStateChange();
            return blnValid;
        }



        /// <summary>
        /// This method creates a data table based on the data being spoon fed. 
        /// The data table will be used to insert/update the rate study.
        /// </summary>
        /// <returns>Data Table</returns>
        private DataTable CreateRateStudy()
        {
            // Builds the one-row header table (form mode, study ID, company, name) that Save
            // places in the DataSet ahead of the tier table. Trailing spaces are trimmed from the
            // name, so "Summer  " is saved as "Summer".
            DataTable rateStudy = new DataTable("tblRateStudy");

            DataColumn mode = new DataColumn("Mode", typeof(int));
            DataColumn rateStudyID = new DataColumn("RateStudyID", typeof(int));
            DataColumn companyID = new DataColumn("CompanyID", typeof(int));
            DataColumn rateStudyName = new DataColumn("RateStudyName", typeof(string));

            rateStudy.Columns.Add(mode);
            rateStudy.Columns.Add(rateStudyID);
            rateStudy.Columns.Add(companyID);
            rateStudy.Columns.Add(rateStudyName);

            DataRow drwRateStudy = rateStudy.NewRow();
            drwRateStudy[mode] = this.FormMode;
            drwRateStudy[rateStudyID] = this.RateStudyID;
            drwRateStudy[companyID] = NORDABEXInit.CompanyID;
            drwRateStudy[rateStudyName] = lstrRateStudy.TextBoxText.TrimEnd(' ');

            rateStudy.Rows.Add(drwRateStudy);

            // Commits the row so its state is Unchanged.
            rateStudy.AcceptChanges();

            return rateStudy;
        }

        #endregion

        #region Save

        protected override bool Save()
        {
            bool blnRetValue = false;

            // Nothing is sent unless every tier passes validation.
            if (!IsValidData())
            {
                return blnRetValue;
            }

            try
            {
                DataSet dsRateStudy = new DataSet();
                dsRateStudy.Tables.Add(CreateRateStudy());
                // Copy gives a table that belongs to no DataSet, since Tables.Add throws for a
                // table already in one. It also leaves the grid-bound table where it is.
                dsRateStudy.Tables.Add(dtbRateStudyDetails.Copy());

                RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICodeLibrary>(
                (objCodeLibrary) =>
                {
                    // GetXml writes the data of both tables without a schema.
                    objCodeLibrary.UpdateRateStudyConfig(dsRateStudy.GetXml());
                }
            );

                blnRetValue = true;
            }

            catch (NORDABEX.UMS.ExceptionManager.FacadeException fe)
            {
                bool blnHandled = false;

                // For error code 90001, a message mentioning the study name (spaces removed and
                // uppercased, so "Rate Study Name" matches) is tied to the name box and focused.
                // Any other facade error falls through to the generic message below.
                if (fe.ErrorCode == 90001)
                {
                    if ((fe.Message ?? "").Replace(" ", "").Trim().ToUpper().Contains("RATESTUDYNAME"))
                    {
                        MessageBox.Show(this, CustomMessage.Get(Enumerations.ErrorType.ResourceManager), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        SetError(lstrRateStudy, fe.Message);
                        lstrRateStudy.Focus();
                        blnHandled = true;
                    }

                }

                if (!blnHandled)
                {
                    MessageBox.Show(this, CustomMessage.Get(fe, Enumerations.ErrorType.CustomMessage), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                blnRetValue = false;
                return blnRetValue;
            }

            catch (Exception ex)
            {
                // Any other failure is shown to the user and reported as not saved.
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.CustomMessage), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            return blnRetValue;
        }





        #endregion

        /// <summary>
        /// An integer grid column: writing a value at row n also stores that value, as a long, into
        /// the "TierMin" field of row n+1.
        /// </summary>
        internal class UsageTierColumn : DataGridIntegerColumn
        {
            internal
                UsageTierColumn()
                : base()
            {
            }

            protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
            {
                base.SetColumnValueAtRow(source, rowNum, value);

                // Only when a following row exists; editing the last row changes nothing else.
                if (rowNum < source.Count - 1)
                {
                    DataRowView drwCurrentRow = (DataRowView)source.List[rowNum + 1];
                    drwCurrentRow["TierMin"] = Convert.ToInt64(value);
                }
            }
        }


        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then lets the base form
            // clean up.
            if (disposing && (components != null))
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
            grpRateStudyDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            btnCloneRate = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            cboRateCloneList = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            NordabexCombo = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            btnAdd = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            btnDelete = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            grdRateStudyTierDetail = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            lstrRateStudy = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)eprValidate).BeginInit();
            grpRateStudyDetails.SuspendLayout();
            cboRateCloneList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdRateStudyTierDetail).BeginInit();
            SuspendLayout();
            // 
            // ocgOKCancel
            // 
            ocgOKCancel.CancelBtnVisible = true;
            ocgOKCancel.Location = new System.Drawing.Point(280, 432);
            ocgOKCancel.TabIndex = 5;

            // 
            // grpRateStudyDetails
            // 
            grpRateStudyDetails.BackgroundImageLayout = ImageLayout.None;
            grpRateStudyDetails.Controls.Add(btnCloneRate);
            grpRateStudyDetails.Controls.Add(cboRateCloneList);
            grpRateStudyDetails.Controls.Add(btnAdd);
            grpRateStudyDetails.Controls.Add(btnDelete);
            grpRateStudyDetails.Controls.Add(grdRateStudyTierDetail);
            grpRateStudyDetails.Controls.Add(lstrRateStudy);
            grpRateStudyDetails.Location = new System.Drawing.Point(10, 10);
            grpRateStudyDetails.Name = "grpRateStudyDetails";
            grpRateStudyDetails.Size = new System.Drawing.Size(423, 408);
            grpRateStudyDetails.TabIndex = 0;
            grpRateStudyDetails.TabStop = false;
            grpRateStudyDetails.Text = "Rate Study";
            // 
            // btnCloneRate
            // 
            btnCloneRate.BackColor = System.Drawing.Color.Transparent;
            btnCloneRate.FlatAppearance.BorderSize = 0;
            btnCloneRate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnCloneRate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnCloneRate.Image = Properties.Resources.sphere_add_24;
            btnCloneRate.Location = new System.Drawing.Point(371, 66);
            btnCloneRate.Name = "btnCloneRate";
            btnCloneRate.ParentElement = null;
            btnCloneRate.Size = new System.Drawing.Size(44, 44);
            btnCloneRate.TabIndex = 6;
            btnCloneRate.Tag = "ttpCloneRate";
            btnCloneRate.UseVisualStyleBackColor = true;
            btnCloneRate.Click += new System.EventHandler(BtnCloneRate_Click);
            // 
            // cboRateCloneList
            // 
            cboRateCloneList.AddBlankRow = false;
            cboRateCloneList.ComboBoxCausesValidation = true;
            cboRateCloneList.ComboBoxDataSource = null;
            cboRateCloneList.ComboBoxDescriptionMember = "";
            cboRateCloneList.ComboBoxDisplayMember = "";
            cboRateCloneList.ComboBoxEnabled = true;
            cboRateCloneList.ComboBoxItemHeight = 13;
            cboRateCloneList.ComboBoxMaxDropDownItems = 8;
            cboRateCloneList.ComboBoxMaxLength = 0;
            cboRateCloneList.ComboBoxSelectedIndex = -1;
            cboRateCloneList.ComboBoxSelectedItem = null;
            cboRateCloneList.ComboBoxSelectedText = "";
            cboRateCloneList.ComboBoxSelectedValue = null;
            cboRateCloneList.ComboBoxShowDescription = false;
            cboRateCloneList.ComboBoxSorted = false;
            cboRateCloneList.ComboBoxTabIndex = 2;
            cboRateCloneList.ComboBoxText = "";
            cboRateCloneList.ComboBoxValueMember = "";
            cboRateCloneList.ComboBoxWidth = 358;
            cboRateCloneList.Controls.Add(NordabexCombo);
            cboRateCloneList.Controls.Add(NordabexLabel);
            cboRateCloneList.Controls.Add(lblMandatory);
            cboRateCloneList.IsRequired = false;
            cboRateCloneList.LabelAlign = NordabexLblComboGrp.LabelAlignment.TopLeft;
            cboRateCloneList.LabelTabIndex = 0;
            cboRateCloneList.LabelText = "Choose rate:";
            cboRateCloneList.LabelWidth = 67;
            cboRateCloneList.Location = new System.Drawing.Point(10, 62);
            cboRateCloneList.Name = "cboRateCloneList";
            cboRateCloneList.SelectedValue = null;
            cboRateCloneList.Size = new System.Drawing.Size(361, 37);
            cboRateCloneList.TabIndex = 5;
            cboRateCloneList.Tag = "RateToClone";
            cboRateCloneList.ViewEnabled = false;
            // 
            // NordabexCombo
            // 
            NordabexCombo.AddBlankRow = false;
            NordabexCombo.BackColor = System.Drawing.SystemColors.Window;
            NordabexCombo.DescriptionMember = "";
            NordabexCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            NordabexCombo.IsMandatory = false;
            NordabexCombo.IsValid = true;
            NordabexCombo.ItemHeight = 13;
            NordabexCombo.Location = new System.Drawing.Point(0, 16);
            NordabexCombo.MessageKey = null;
            NordabexCombo.Name = "NordabexCombo";
            NordabexCombo.ShowDescription = false;
            NordabexCombo.Size = new System.Drawing.Size(358, 21);
            NordabexCombo.TabIndex = 2;
            NordabexCombo.ViewEnabled = false;
            // 
            // NordabexLabel
            // 
            NordabexLabel.IsLabelFromResource = true;
            NordabexLabel.Location = new System.Drawing.Point(0, 0);
            NordabexLabel.Name = "NordabexLabel";
            NordabexLabel.Size = new System.Drawing.Size(0, 13);
            NordabexLabel.TabIndex = 0;
            // 
            // lblMandatory
            // 
            lblMandatory.IsLabelFromResource = true;
            lblMandatory.Location = new System.Drawing.Point(50, 0);
            lblMandatory.Name = "lblMandatory";
            lblMandatory.Size = new System.Drawing.Size(0, 13);
            lblMandatory.TabIndex = 1;
            // 
            // btnAdd
            // 
            btnAdd.Location = new System.Drawing.Point(256, 379);
            btnAdd.Name = "btnAdd";
            btnAdd.ParentElement = null;
            btnAdd.SelectNextWhenDisabled = true;
            btnAdd.Size = new System.Drawing.Size(75, 23);
            btnAdd.TabIndex = 3;
            btnAdd.Tag = "btnAdd";
            btnAdd.Text = "Add...";
            // 
            // btnDelete
            // 
            btnDelete.Location = new System.Drawing.Point(337, 379);
            btnDelete.Name = "btnDelete";
            btnDelete.ParentElement = null;
            btnDelete.SelectNextWhenDisabled = true;
            btnDelete.Size = new System.Drawing.Size(75, 23);
            btnDelete.TabIndex = 4;
            btnDelete.Text = "Delete";
            // 
            // grdRateStudyTierDetail
            // 
            grdRateStudyTierDetail.AllowDelete = true;
            grdRateStudyTierDetail.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            grdRateStudyTierDetail.DataMember = "";
            grdRateStudyTierDetail.EnableMultipleSelection = false;
            grdRateStudyTierDetail.Location = new System.Drawing.Point(10, 116);
            grdRateStudyTierDetail.Name = "grdRateStudyTierDetail";
            grdRateStudyTierDetail.ParentElement = null;
            grdRateStudyTierDetail.Size = new System.Drawing.Size(405, 250);
            grdRateStudyTierDetail.TabIndex = 2;
            grdRateStudyTierDetail.Tag = "grdRateStudyTier";
            // 
            // lstrRateStudy
            // 
            lstrRateStudy.IsMandatory = true;
            lstrRateStudy.IsRequired = true;
            lstrRateStudy.LabelText = "Rate :";
            lstrRateStudy.Location = new System.Drawing.Point(10, 20);
            lstrRateStudy.Name = "lstrRateStudy";
            lstrRateStudy.Size = new System.Drawing.Size(405, 36);
            lstrRateStudy.TabIndex = 1;
            lstrRateStudy.Tag = "RateStudyName";
            lstrRateStudy.TextBoxMaxLength = 25;
            // 
            // EditRateStudyDetail
            // 
            AcceptButton = null;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = null;
            ClientSize = new System.Drawing.Size(445, 462);
            Controls.Add(grpRateStudyDetails);
            Name = "EditRateStudyDetail";
            Text = "Edit Rate Study";
            Controls.SetChildIndex(ocgOKCancel, 0);
            Controls.SetChildIndex(grpRateStudyDetails, 0);
            ((System.ComponentModel.ISupportInitialize)eprValidate).EndInit();
            grpRateStudyDetails.ResumeLayout(false);
            cboRateCloneList.ResumeLayout(false);
            cboRateCloneList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)grdRateStudyTierDetail).EndInit();
            ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpRateStudyDetails;
        /// <summary>
        /// Its text, with trailing spaces trimmed, is the name Save sends; the designer limits it
        /// to 25 characters.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp lstrRateStudy;
        /// <summary>
        /// Bound to dtbRateStudyDetails. Its Count drives the Delete state and the empty-tier
        /// error.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdRateStudyTierDetail;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnAdd;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDelete;
        /// <summary>
        /// Lists dtbRateCloneList by RateListDesc with RateID as value. Its selection gates
        /// btnCloneRate.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp cboRateCloneList;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo NordabexCombo;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private FWK.UI.Label.NordabexLabel lblMandatory;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnCloneRate;
        #endregion

    }
}
