/*
 * Builds the meter aging report from the user's choices. PreLoadData fills the sort combo and
 * device status list, and FormLoad creates the three working tables, so it must run before
 * PrepareReport. PrepareReport then fills one-row tables for the date range and sort order, and
 * one row per checked device status. It adds them to the base limit-options DataSet, sets that as
 * the report data source, and sends its XML with the two status flags to fetch the data. SetParams
 * fills the named Crystal parameters from the same controls.
 */
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Summary description for MeterAging.
    /// </summary>
    public partial class MeterAging : NordabexReportBaseForm
    {
        /// <summary>
        /// One row with the chosen sort value and its display text, created in CreateTables and
        /// refilled by GetOrderBy.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// One row carrying only HistoryDateFrom and HistoryDateThrough; the other three columns
        /// stay null.
        /// </summary>
        private DataTable dtbInventoryItemHistory;
        /// <summary>
        /// One row per checked device status, filled by GetDeviceStatusToInclude.
        /// </summary>
        private DataTable dtbInventoryItemHistoryType;
        /// <summary>
        /// Holder for the parameter value being set; each parameter gets a fresh instance.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        /// <summary>
        /// Comma-separated display names of the checked device statuses, rebuilt by
        /// GetDeviceStatusToInclude only when at least one item is checked.
        /// </summary>
        private string strSelectedDeviceStatus = "";

        /// <summary>
        /// The Meter Aging Report class constructor method.
        /// </summary>
        public MeterAging()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //Re-locate Report Button Group
            rbgReportBar.Location = new System.Drawing.Point(395, 428);
        }

        /// <summary>
        /// Populates all the combos 
        /// </summary>
        public override bool PreLoadData()
        {
            // Becomes false if either remote call or the binding throws, after the error has been
            // shown to the user.
            bool retVal = true;

            try
            {
                // Limit options for the current company are passed to the base form, which fills
                // the shared limit controls.
                DataSet objDataSet = RemoteObjects.Invoke<ICommonUtils, DataSet>((objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                base.PreloadBaseLimitData(objDataSet);

                // The returned DataSet must contain tables named SortOrder and
                // InventoryItemHistoryType, or the lines below fail and land in the catch blocks.
                DataSet dtsPrepopulate = RemoteObjects.Invoke<IReport, DataSet>((objReport) => objReport.MeterAgingPrepopulate());

                cboSortOrder.DataSource = dtsPrepopulate.Tables["SortOrder"];
                // The combo binds by the upper-case names CONST_VAL for the value and CONST_NAME
                // for the text.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                // The list binds by column position: column 0 is the value and column 1 is the
                // display text. GetDeviceStatusToInclude reads the same two positions.
                lstDeviceStatus.DataSource = dtsPrepopulate.Tables["InventoryItemHistoryType"];
                lstDeviceStatus.DisplayMember = dtsPrepopulate.Tables["InventoryItemHistoryType"].Columns[1].ColumnName;
                lstDeviceStatus.ValueMember = dtsPrepopulate.Tables["InventoryItemHistoryType"].Columns[0].ColumnName;

            }
            catch (FacadeException cfe)
            {
                // Facade errors show their own message; any other exception is turned into a
                // system message by CustomMessage.
                MessageBox.Show(this, cfe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = false;
            }
            catch (Exception se)
            {
                MessageBox.Show(this, CustomMessage.Get(se, ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Creates the following tables from which data will be used to populate
        /// Crystal Report parameters.
        /// </summary>
        private void CreateTables()
        {
            // The table names become element names when PrepareReport serialises the DataSet with
            // GetXml.
            dtbInventoryItemHistory = new DataTable("tblInventoryItemHistory");            
            dtbInventoryItemHistory.Columns.Add("InventoryItemHistoryID", typeof(string));
            dtbInventoryItemHistory.Columns.Add("InstallationID", typeof(string));
            dtbInventoryItemHistory.Columns.Add("HistoryDate", typeof(DateTime));
            dtbInventoryItemHistory.Columns.Add("HistoryDateFrom", typeof(DateTime));
            dtbInventoryItemHistory.Columns.Add("HistoryDateThrough", typeof(DateTime));
           
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbInventoryItemHistoryType = new DataTable("tblInventoryItemHistoryType");           
            dtbInventoryItemHistoryType.Columns.Add("InventoryItemHistoryTypeID", typeof(string));
            dtbInventoryItemHistoryType.Columns.Add("InventoryItemHistoryType", typeof(string));

        }

        /// <summary>
        /// Populates all the Crystal Report parameters associated with the report.
        /// </summary>
        protected override void SetParams()
        {
            // Each parameter is looked up by name, and one the report does not define is skipped.
            ParameterField myParameterField = Report.ParameterFields.Find("prmFromDate", null);

            //Initial Date Range 
            if (myParameterField != null)
            {
                myParameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // The report gets the From value as the date control reports it, converted with
                // Convert.ToDateTime.
                objDiscerete.Value = Convert.ToDateTime(ldpFrom.DatePickerValue);
                myParameterField.CurrentValues.Add(objDiscerete);
            }

            //To Date Range 
            myParameterField = Report.ParameterFields.Find("prmToDate", null);
            if (myParameterField != null)
            {
                myParameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = Convert.ToDateTime(ldpTo.DatePickerValue);
                myParameterField.CurrentValues.Add(objDiscerete);
            }

            //Current Status 
            if (rbtnCurrentStatus.Checked)
            {
                // Only the parameter that matches the checked radio button is set; the other one
                // is not touched here.
                myParameterField = Report.ParameterFields.Find("prmCurrentStatus", null);
                if (myParameterField != null)
                {
                    myParameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    myParameterField.CurrentValues.Add(objDiscerete);
                }
            }
            //History Status 
            if (rbtnHistoryStatus.Checked)
            {
                myParameterField = Report.ParameterFields.Find("prmHistoryStatus", null);
                if (myParameterField != null)
                {
                    myParameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    myParameterField.CurrentValues.Add(objDiscerete);
                }
            }

            myParameterField = null;
            // prmNo and prmYes receive the fixed texts "No" and "Yes".
            myParameterField = Report.ParameterFields.Find("prmNo", null);
            if (myParameterField != null)
            {
                myParameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = "No";
                myParameterField.CurrentValues.Add(objDiscerete);
            }
            myParameterField = null;
            myParameterField = Report.ParameterFields.Find("prmYes", null);
            if (myParameterField != null)
            {
                myParameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = "Yes";
                myParameterField.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Gets the Date Range parameters to be used for the queries.
        /// </summary>
        private void GetDateRange()
        {
            // Clearing first keeps the table at exactly one row when the report is prepared more
            // than once.
            dtbInventoryItemHistory.Clear();

            DataRow myDataRow = dtbInventoryItemHistory.NewRow();
            myDataRow["HistoryDateFrom"] = ldpFrom.NordabexDatePicker.Value;

            // The end bound is moved one day later. For a To date on the 10th, HistoryDateThrough
            // becomes the 11th, so records dated on the 10th fall before it.
            myDataRow["HistoryDateThrough"] = ldpTo.NordabexDatePicker.Value.AddDays(1);
            dtbInventoryItemHistory.Rows.Add(myDataRow);
        }

        /// <summary>
        /// Gets the sort options of the report
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow myDataRow = dtbSortOrder.NewRow();
            // SelectedValue is the CONST_VAL of the chosen row, and Text is its CONST_NAME.
            myDataRow["OrderBy"] = cboSortOrder.SelectedValue;
            myDataRow["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(myDataRow);
        }

        /// <summary>
        /// Copies each checked device status into dtbInventoryItemHistoryType; when nothing is
        /// checked, the table is left empty.
        /// </summary>
        private void GetDeviceStatusToInclude()
        {
            //Clear table
            dtbInventoryItemHistoryType.Clear();
            //Iterate thru the checked values
            if (lstDeviceStatus.CheckedItems.Count > 0)
            {
                DataRow selRow = null;
                strSelectedDeviceStatus = string.Empty;

                for (int ctrLpOne = 0; ctrLpOne < lstDeviceStatus.CheckedItems.Count; ctrLpOne++)
                {

                    // A checked index is used as a row index into the bound DataTable, which holds
                    // while the list shows the rows in table order. For example, with items A, B,
                    // C and B and C checked, CheckedIndices gives 1 and 2, and the string becomes
                    // "B, C".
                    selRow = ((DataTable)lstDeviceStatus.DataSource).Rows[lstDeviceStatus.CheckedIndices[ctrLpOne]];

                    DataRow myDataRow = dtbInventoryItemHistoryType.NewRow();
                    myDataRow["InventoryItemHistoryTypeID"] = selRow[0];
                    myDataRow["InventoryItemHistoryType"] = selRow[1];

                    // The first name is added without a separator; each later one is prefixed with
                    // ", ".
                    strSelectedDeviceStatus = strSelectedDeviceStatus + (strSelectedDeviceStatus == "" ? selRow[1] : ", " + selRow[1]);

                    dtbInventoryItemHistoryType.Rows.Add(myDataRow);
                }

            }
        }

        /// <summary>
        /// Overriden FormLoad method, which calls the CreateTables() to
        /// create the dataset tables.
        /// </summary>
        public override void FormLoad()
        {
            // Tables are created here because PrepareReport and the Get methods assume they exist.
            CreateTables();
            // The From date defaults to today, replacing the designer's initial value.
            ldpFrom.DatePickerValue = DateTime.Today;
        }

        /// <summary>
        /// Overriden PrepareReport method, sets the certain variables needed to
        /// prepare the reports also determines the data that will be used to populate the
        /// report.
        /// </summary>
        protected override bool PrepareReport()
        {
            // The report document name is resolved by report ID and company.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 3));

            // All three tables are refilled before being added, so the XML reflects the current
            // selections.
            GetDeviceStatusToInclude();
            GetDateRange();
            GetOrderBy();

            // The base DataSet holds the limit options, and the three report tables are appended
            // to it.
            DataSet dtsBaseSource = base.GetLimitOptions(true);
            
            dtsBaseSource.Tables.Add(dtbInventoryItemHistory);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbInventoryItemHistoryType);

            // The same DataSet serves as the report data source and, as XML, as the query input
            // for GetReportDataForMeterAging.
            SetDataSource(dtsBaseSource);
            base.PrepareReportData(r => r.GetReportDataForMeterAging(int.Parse(ReportID),
                                                                 NORDABEXInit.CompanyID,
                                                                 dtsBaseSource.GetXml(),
                                                                 rbtnCurrentStatus.Checked,
                                                                 rbtnHistoryStatus.Checked,
                                                                 Utilities.ReportQueryID));

            // Always returns true; errors from the calls above propagate instead.
            return true;
        }

        /// <summary>
        /// When All is checked, every item is ticked and the list is locked; when unchecked, every
        /// item is cleared and the list is unlocked.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAll.Checked)
            {
                try
                {
                    for (int cnt = 0; cnt < lstDeviceStatus.Items.Count; cnt++)
                    {
                        // Only items whose state differs are changed, so no item is set to the
                        // state it already has.
                        if (!lstDeviceStatus.GetItemChecked(cnt))
                            lstDeviceStatus.SetItemChecked(cnt, true);
                    }
                }
                finally
                {
                    // The finally block sets the list's enabled state even if the loop throws.
                    lstDeviceStatus.Enabled = false;
                }
            }
            else if (!chkAll.Checked)
            {
                try
                {
                    for (int cnt = 0; cnt < lstDeviceStatus.Items.Count; cnt++)
                    {
                        // Every ticked item is cleared, so unchecking All leaves no device status
                        // selected.
                        if (lstDeviceStatus.GetItemChecked(cnt))
                            lstDeviceStatus.SetItemChecked(cnt, false);
                    }
                }
                finally
                {
                    // The list is re-enabled so individual statuses can be chosen again.
                    lstDeviceStatus.Enabled = true;
                }
            }
        }
    }
}
