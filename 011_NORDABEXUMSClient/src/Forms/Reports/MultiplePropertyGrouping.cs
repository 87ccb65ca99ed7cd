/*
 * Drives the Multiple Property Grouping report form, a report-base-form variant with a sort-order
 * combo and limit options restricted to four kinds. PreLoadData clears the code filter, then loads
 * the restricted limit options and the sort orders. FormLoad builds the sort-order table and may
 * hide the Clear button. PrepareReport puts that table beside the limit options in one DataSet
 * whose XML is passed to GetReportData; CreateTables must therefore run before it.
 */
namespace NORDABEX.UMS.Client.Forms.Reports
{
    using System;
    using System.Data;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using Client.Common;
    using Client.Utils;
    using CrystalDecisions.Shared;
    using NORDABEX.UMS.Client.Controllers;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.Interfaces;
    using ExceptionManager;
    using NORDABEX.UMS.FWK.UI;
    using LimitOptions = NORDABEX.UMS.FWK.UI.ControlEnumerations.LimitOptions;

    public partial class MultiplePropertyGrouping : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        private DataTable dtbSortOrder;

        public MultiplePropertyGrouping()
        {
            InitializeComponent();
        }

        #region Setup 

        /// <summary>
        /// Index 0 shows the bill-group search and hides the company box, and index 1 does the
        /// reverse; any other index leaves both as they are.
        /// </summary>
        private void lcgLimitOptions_CmbBoxSelectedIndexChanged()
        {
            if (lcgLimitOptions.ComboBoxSelectedIndex == 0)
            {
                grpSearchBillGroup.Visible = true;
                grpCompany.Visible = false;
            }
            if (lcgLimitOptions.ComboBoxSelectedIndex == 1)
            {
                grpCompany.Visible = true;
                grpSearchBillGroup.Visible = false;
            }
        }

        #endregion

        private void btnSearchRoutes_Click(object sender, EventArgs e)
        {
            SelectRoutes objSelectRoutes = new SelectRoutes();
            // Blocks until the route picker closes.
            objSelectRoutes.ShowDialog();
        }

        private void btnSelectCycles_Click(object sender, EventArgs e)
        {
            SelectCycles objSelectCycles = new SelectCycles();
            objSelectCycles.ShowDialog();
        }

        private void nordabexRptBtnGrp1_CloseClicked()
        {
            // CloseFilter runs while the form is still open, before Close.
            this.CloseFilter();
            this.Close();
        }

        public override bool PreLoadData()
        {
            bool success = true;
            try
            {
                // The code filter is reset before the remote calls, so it is cleared even if a
                // call below fails.
                this.ClearCodeFilter();
                DataSet objLimitOptions = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils =>
                {
                    // The four enum values are cast to int and joined with commas and no spaces,
                    // so the service receives a single string listing Notice, Terminations,
                    // Shutoff and Reconnect in that order.
                    return objCommonUtils.PrePopulateLimitOptions2(NORDABEXInit.CompanyID, string.Format("{0},{1},{2},{3}",
                        (int)LimitOptions.Notice, (int)LimitOptions.Terminations, (int)LimitOptions.Shutoff, (int)LimitOptions.Reconnect));
                });

                this.PreloadBaseLimitData(objLimitOptions);                
                var ds = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.MultiplePropertyGroupingPrepopulate());                
                lcgSortOrder.DataSource = ds.Tables["SortOrder"];
                // Upper-cased to CONST_VAL and CONST_NAME to match the returned SortOrder table.
                lcgSortOrder.ValueMember = "const_val".ToUpper();
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
            }                       
            catch (FacadeException ex)
            {
                // Errors are shown and turned into a false result, and FacadeException is caught
                // before the general Exception.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }

            return success;
        }

        #region Methods

        private void CreateTables()
        {
            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        private void GetOrderBy()
        {
            // Clearing first keeps one row, the current combo choice, however often the report is
            // prepared.
            this.dtbSortOrder.Clear();
            DataRow drw = this.dtbSortOrder.NewRow();
            drw["OrderBy"] = lcgSortOrder.SelectedValue;
            drw["OrderByDisplay"] = lcgSortOrder.Text;
            this.dtbSortOrder.Rows.Add(drw);
        }
        #endregion

        public override void FormLoad()
        {
            this.CreateTables();
            // Convert.ToInt32 turns a null selection into 0 and throws FormatException on
            // non-numeric text. Nothing in this class makes btnClear visible again once it is
            // hidden.
            if (Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue) == (int)LimitOptions.Notice)
            {
                btnClear.Visible = false;
            }
        }

        #region Report 
        protected override bool PrepareReport()
        {
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, 0));
            this.GetOrderBy();
            // Unlike the fixed-item report, no vacant-location table is added and GetReportData
            // gets no flag.
            DataSet dtsBaseSource = this.GetLimitOptions();
            dtsBaseSource.Tables.Add(this.dtbSortOrder);
            this.SetDataSource(dtsBaseSource);           
            this.PrepareReportData(r => r.GetReportData(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));
            return true;
        }
        #endregion
    }
}
