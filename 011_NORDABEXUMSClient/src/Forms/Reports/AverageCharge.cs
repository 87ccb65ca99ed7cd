/*
 * Average-charge report form that loads limit options and grouping choices from remote services,
 * lets the user move grouping items between an available and a selected list and reorder the
 * selected ones, and then builds the report request. Both lists are bound to DataTables, so every
 * move edits or replaces a table and rebinds the list, after which button states are recomputed.
 * PrepareReport merges the limit options with a one-row date table and a one-row sort-order table
 * and sends that dataset as XML. SetParams reads the same date row, so CreateTables must have run
 * at preload and GetDates before the parameters are set.
 */
#region Namespace References

using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ListBox;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Shared.Settings;

#endregion

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class AverageCharge : NordabexReportBaseForm
    {
        /// <summary>
        /// Data sources of the two list boxes; rows move between these tables, and dtSelectedGroup
        /// is replaced by a copy whenever the selected list is reordered.
        /// </summary>
        private DataTable dtAvailableGroup;
        private DataTable dtSelectedGroup;
        /// <summary>
        /// Created once by CreateTables and refilled with exactly one row each time the report is
        /// prepared.
        /// </summary>
        DataTable dtSortOrder;
        DataTable dtTranMaster;
        #region Constructor

        public AverageCharge()
        {
            InitializeComponent();
            // Single selection replaces the designer's multi-select, because every move and
            // reorder works on one SelectedIndex only.
            clbAvailableItems.SelectionMode = SelectionMode.One;
            clbSelectedItems.SelectionMode = SelectionMode.One;
        }

        #endregion

        #region Override base methods

        public override bool PreLoadData()
        {
            var boolResult = true;
            try
            {
                // The limit options returned for the current company are handed to the base form's
                // limit controls.
                PreloadBaseLimitData(
                    RemoteObjects.Invoke<ICommonUtils, DataSet>(
                        objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                // The grouping choices come back as rows with const_name (shown text) and
                // const_val (value) columns, which both lists bind to.
                dtAvailableGroup = RemoteObjects.Invoke<IReport, DataTable>(objReport =>
                    objReport.ListSortOrder(Convert.ToString("AVG_CHARGE_GROUP")));
                PopulateAvailableList();
                // Clone copies only the columns, so the selected list starts empty but can accept
                // rows copied from the available table.
                dtSelectedGroup = dtAvailableGroup.Clone();
                PopulateSelectedList();
                CreateTables();
                EnableDisableLeftRightButtons();
                EnableDisableUpDownButtons();
                ldpFrom.DatePickerValue = DateTime.Today;
                ldpTo.DatePickerValue = DateTime.Today;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                boolResult = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                boolResult = false;
            }
            return boolResult;
        }

        private void PopulateAvailableList()
        {
            // The binding is cleared before the table is assigned again so the list is rebuilt
            // from the table's current rows.
            clbAvailableItems.DataSource = null;
            clbAvailableItems.DataSource = dtAvailableGroup;
            clbAvailableItems.DisplayMember = "const_name";
            clbAvailableItems.ValueMember = "const_val";
        }

        private void PopulateSelectedList()
        {
            clbSelectedItems.DataSource = null;
            clbSelectedItems.DataSource = dtSelectedGroup;
            clbSelectedItems.DisplayMember = "const_name";
            clbSelectedItems.ValueMember = "const_val";
        }

        private void EnableDisableLeftRightButtons()
        {
            // Move right needs an available item and move left needs a selected one; both lists
            // empty disables both buttons.
            if (clbAvailableItems.Items.Count > 0)
            {
                btnMoveRight.Enabled = true;
            }
            else
            {
                btnMoveRight.Enabled = false;
            }

            if (clbSelectedItems.Items.Count > 0)
            {
                btnMoveLeft.Enabled = true;
            }
            else
            {
                btnMoveLeft.Enabled = false;
            }
        }

        private void EnableDisableUpDownButtons()
        {
            // Reordering needs at least two items; up is off at index 0 and down at the last
            // index, so MoveRowUpDown never gets a position outside the list. With three items and
            // index 1 both are on.
            if (clbSelectedItems.Items.Count > 1)
            {
                if (clbSelectedItems.SelectedIndex == 0)
                {
                    btnGroupingUp.Enabled = false;
                    btnGroupingDown.Enabled = true;
                }
                else if (clbSelectedItems.SelectedIndex == clbSelectedItems.Items.Count - 1)
                {
                    btnGroupingUp.Enabled = true;
                    btnGroupingDown.Enabled = false;
                }
                else
                {
                    btnGroupingUp.Enabled = true;
                    btnGroupingDown.Enabled = true;
                }
            }
            else
            {
                btnGroupingUp.Enabled = false;
                btnGroupingDown.Enabled = false;
            }

            // Export, preview and print stay off until at least one grouping is chosen, since the
            // sort order is built from the selected list.
            if (clbSelectedItems.Items.Count > 0)
            {
                rbgReportBar.NordabexExportBtn.Enabled = true;
                rbgReportBar.NordabexPreviewBtn.Enabled = true;
                rbgReportBar.NordabexPrintBtn.Enabled = true;
            }
            else
            {
                rbgReportBar.NordabexExportBtn.Enabled = false;
                rbgReportBar.NordabexPreviewBtn.Enabled = false;
                rbgReportBar.NordabexPrintBtn.Enabled = false;
            }
        }

        private void btnMoveRight_Click(object sender, EventArgs e)
        {
            MoveRowLeftRight(clbAvailableItems, clbSelectedItems);
        }

        private void btnMoveLeft_Click(object sender, EventArgs e)
        {
            MoveRowLeftRight(clbSelectedItems, clbAvailableItems);
        }

        private void clbSelectedItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDisableUpDownButtons();
        }

        private void btnGroupingUp_Click(object sender, EventArgs e)
        {
            MoveRowUpDown(-1);
        }

        private void btnGroupingDown_Click(object sender, EventArgs e)
        {
            MoveRowUpDown(1);
        }

        /// <summary>
        /// Moves the selected row by copying its values column by column into a new row of the
        /// target table, because a DataRow may belong to only one table; the copy is appended to
        /// the end of the target. Both lists are then rebound and their previous selections
        /// restored within range.
        /// </summary>
        private void MoveRowLeftRight(NordabexListBox source, NordabexListBox target)
        {
            var sourceTable = (DataTable)source.DataSource;
            var targetTable = (DataTable)target.DataSource;

            var sourceIndex = source.SelectedIndex;
            var targetIndex = target.SelectedIndex;

            var sourceRow = sourceTable.Rows[sourceIndex];
            var targetRow = targetTable.NewRow();

            for (var i = 0; i < sourceRow.ItemArray.Length; i++)
            {
                targetRow[i] = sourceRow[i];
            }

            sourceTable.Rows.Remove(sourceRow);
            sourceTable.AcceptChanges();
            targetTable.Rows.Add(targetRow);
            targetTable.AcceptChanges();

            PopulateAvailableList();
            PopulateSelectedList();

            // Example: with three source items and index 2 selected, two remain after the move, so
            // SetSelectedIndex clamps 2 to 1.
            SetSelectedIndex(source, sourceIndex);
            SetSelectedIndex(target, targetIndex);

            EnableDisableLeftRightButtons();
            EnableDisableUpDownButtons();
        }

        /// <summary>
        /// Clamps the index into 0..Count-1 before selecting, so -1 becomes 0 and a past-the-end
        /// index becomes the last item; an empty list is left untouched.
        /// </summary>
        private void SetSelectedIndex(NordabexListBox target, int index)
        {
            if (target.Items.Count > 0)
            {
                if (index < 0)
                {
                    index = 0;
                }

                if (index >= target.Items.Count)
                {
                    index = target.Items.Count - 1;
                }

                target.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Moves the selected row by moveBy places (-1 up, 1 down) by removing it from a copy of
        /// the table and inserting a copy of its values at the new position. Example: A, B, C with
        /// B (1) selected and moveBy 1; removing B leaves A, C and inserting at 2 gives A, C, B
        /// with index 2 selected.
        /// </summary>
        private void MoveRowUpDown(int moveBy)
        {
            //Get the old index and based on that get the new position.
            var oldIndex = clbSelectedItems.SelectedIndex;
            var newPosition = oldIndex + moveBy;
            //Get the table into a new temp table.
            var objTab = ((DataTable)clbSelectedItems.DataSource).Copy();
            //Get the data row and clone the new row.
            var selectRow = objTab.Rows[oldIndex];
            var newRow = objTab.NewRow();
            //Copies the items of the row array into the new row.
            for (var i = 0; i < selectRow.ItemArray.Length; i++)
            {
                newRow[i] = selectRow[i];
            }
            //Deletes the old row and inserts a new row.
            objTab.Rows.Remove(selectRow);
            objTab.Rows.InsertAt(newRow, newPosition);
            //Copies the new table back to the selected group table and
            //populates in the ListBox.
            dtSelectedGroup = objTab.Copy();
            PopulateSelectedList();

            // Reselecting the moved row keeps it active for repeated up/down clicks.
            clbSelectedItems.SelectedIndex = newPosition;

            EnableDisableUpDownButtons();
        }

        protected override bool PrepareReport()
        {
            // ReportID is parsed as an integer here and again for the data request.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));
            var dtsLimitOptions = GetLimitOptions();
            GetDates();
            // Merge adds the date and sort tables to the limit options dataset under their own
            // table names, so the XML sent below carries all three kinds of input.
            dtsLimitOptions.Merge(dtTranMaster);

            GetSortOrder();
            dtsLimitOptions.Merge(dtSortOrder);

            SetDataSource(dtsLimitOptions);

            // The whole merged dataset goes to the server as XML together with the shared report
            // query id.
            PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsLimitOptions.GetXml(), Utilities.ReportQueryID));
            
            return true;
        }

        /// <summary>
        /// This function is being overridden. The parameters for the report
        /// will be set here.
        /// </summary>
        protected override void SetParams()
        {
            // Find returns null when the report defines no such parameter, and that parameter is
            // then skipped; the values come from the row written by GetDates and are passed as
            // strings.
            ParameterField pfParamField = Report.ParameterFields.Find("prmFromDate", null);
            ParameterDiscreteValue discreteValue;

            if (pfParamField != null)
            {
                pfParamField.CurrentValues.Clear();
                discreteValue = new ParameterDiscreteValue();
                discreteValue.Value = dtTranMaster.Rows[0]["TranDateFrom"].ToString();
                pfParamField.CurrentValues.Add(discreteValue);
            }

            pfParamField = null;

            pfParamField = Report.ParameterFields.Find("prmToDate", null);

            if (pfParamField != null)
            {
                pfParamField.CurrentValues.Clear();
                discreteValue = new ParameterDiscreteValue();
                discreteValue.Value = dtTranMaster.Rows[0]["TranDateThrough"].ToString();
                pfParamField.CurrentValues.Add(discreteValue);
            }
        }
        #endregion

        private void CreateTables()
        {
            // These table and column names are what appear in the merged dataset's XML.
            dtTranMaster = new DataTable("tblTranMaster");
            dtTranMaster.Columns.Add("TranDateFrom", Type.GetType("System.DateTime"));
            dtTranMaster.Columns.Add("TranDateThrough", Type.GetType("System.DateTime"));

            dtSortOrder = new DataTable("SortBy");
            dtSortOrder.Columns.Add("OrderBy", Type.GetType("System.String"));
            dtSortOrder.Columns.Add("OrderByDisplay", Type.GetType("System.String"));
        }

        /// <summary>
        /// Builds one row from the selected list in its displayed order: values become OrderBy
        /// joined with ", " and names become OrderByDisplay joined with " \ ". Example: values X
        /// and Y named Route and Cycle give "X, Y" and "Route \ Cycle"; an empty list gives two
        /// empty strings.
        /// </summary>
        private void GetSortOrder()
        {
            string[] displayNames;
            string[] constVals;
            var drSortOrder = default(DataRow);

            // Clearing first keeps the table at a single row across repeated previews or prints.
            dtSortOrder.Clear();

            // Reads the list's current data source, which after a reorder is the replaced
            // dtSelectedGroup copy.
            var selectedValues = ((DataTable)clbSelectedItems.DataSource).Copy();

            displayNames = new string[selectedValues.Rows.Count];
            constVals = new string[selectedValues.Rows.Count];

            for (var i = 0; i <= selectedValues.Rows.Count - 1; i++)
            {
                displayNames[i] = selectedValues.Rows[i]["const_name"].ToString();
                constVals[i] = selectedValues.Rows[i]["const_val"].ToString();
            }

            drSortOrder = dtSortOrder.NewRow();
            drSortOrder["OrderBy"] = string.Join(", ", constVals);
            drSortOrder["OrderByDisplay"] = string.Join(" \\ ", displayNames);
            dtSortOrder.Rows.Add(drSortOrder);

        }
        
        /// <summary>
        /// Stores the two picker values as the single date row that both the request XML and
        /// SetParams read.
        /// </summary>
        private void GetDates()
        {
            var drTranMaster = default(DataRow);

            dtTranMaster.Clear();

            drTranMaster = dtTranMaster.NewRow();
            drTranMaster["TranDateFrom"] = ldpFrom.DatePickerValue;
            drTranMaster["TranDateThrough"] = ldpTo.DatePickerValue;

            dtTranMaster.Rows.Add(drTranMaster);
        }
    }
}
